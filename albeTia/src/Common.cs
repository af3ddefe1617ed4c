/*
 * Shared helpers for building requests: byte-wise percent-encoding, and a signature computed over
 * the sorted key-value strings.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using syneTia;

namespace albeTia
{
	/// <summary>
	/// 共用函式
	/// </summary>
	class Common
	{
		/// <summary>
		/// 把字符串搞成参数安全的形式
		/// </summary>
		/// <returns>The encode.</returns>
		/// <param name="url">URL.</param>
		internal static string UrlEncode(string url)
		{
			var sb = new StringBuilder();
			foreach (var c in Encoding.UTF8.GetBytes(url))
			{
				// Every UTF-8 byte is encoded, letters and digits included, as lowercase hex; for
				// example "a/" becomes "%61%2f".
				sb.Append("%" + c.ToString("x2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// 根据oauth2算法生成签名
		/// </summary>
		/// <returns>The sign.</returns>
		/// <param name="dict">Dict.</param>
		internal static string OauthSign(Dictionary<string, object> dict, string appSecret)
		{
			//进行字典序排序
			var list = dict.Select(pair => string.Format("{0}{1}", pair.Key, pair.Value)).ToList();
			// The order comes from sorting the key+value strings. The secret is then placed at
			// both ends before SHA-1; for example, secret S with pairs b=2 and a=1 hashes
			// "Sa1b2S".
			list.Sort();
			var sb = new StringBuilder();
			sb.Append(appSecret);
			foreach (var s in list)
			{
				sb.Append(s);
			}
			sb.Append(appSecret);
			return Sha1Coder.Sha1(sb.ToString()).ToUpper();
		}
	}
}
