/*
 * Builds the authorization URL with a random one-time state, and later checks the callback query
 * against the states it has issued. The shared _states dictionary links the two steps.
 * AuthorizationCodeUrl must be read before the callback arrives, and GetAuthorizationCode removes
 * the state so each one works only once.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace albeTia
{
	/// <summary>
	/// AuthorizationCode管理
	/// </summary>
	public class AuthorizationCodeManager
	{
		/// <summary>
		/// 已发出且尚未回调的state, 每次登录一个, 回调时用掉
		/// </summary>
		static readonly ConcurrentDictionary<string, bool> _states = new ConcurrentDictionary<string, bool>();

		/// <summary>
		/// 获得authorizationcodeurl
		/// </summary>
		/// <value>The authorizationcodeurl.</value>
		public static string AuthorizationCodeUrl
		{
			get
			{
				var state = Guid.NewGuid().ToString();
				// Records the new state so the callback can be matched. Each read of this property
				// issues another state, and states that never get a callback stay in the
				// dictionary.
				_states[state] = true;
				return string.Format(Config.GetAuthorizationCodeUrl, Config.AppKey, Common.UrlEncode(Config.RedirectUrl), state);
			}
		}

		/// <summary>
		/// 根据传进的url获得authorizationcodeitem
		/// </summary>
		/// <returns>The authorization code.</returns>
		/// <param name="query">Query.</param>
		internal static AuthorizationCodeItem GetAuthorizationCode(string query)
		{
			if (string.IsNullOrWhiteSpace(query))
			{
				return null;
			}
			//错误码示例:?state=b32f88d4-fc6b-4ff5-8b5d-844a62d47e78&msg=MSG&code=1102
			try
			{
				//传入的query是一段参数，例如state=b32f88d4-fc6b-4ff5-8b5d-844a62d47e78&code=CODE
				query = query.Replace("?", "");
				//把query变成Dictionary<string, string>
				var dict = query.Split('&').Select(s => s.Split('=')).ToDictionary(ss => ss[0], ss => ss[1]);
				// A code is accepted only when its state was issued and not yet used. TryRemove
				// consumes the state, so replaying the same callback returns null. An error
				// callback with a valid state still passes here, with Msg set.
				if (dict.ContainsKey("code") && dict.ContainsKey("state") && _states.TryRemove(dict["state"], out _))
				{
					return new AuthorizationCodeItem
					{
						Code = dict["code"],
						Msg = dict.ContainsKey("msg") ? dict["msg"] : null
					};
				}
				return null;
			}
			catch (Exception exc)
			{
				// A malformed query ends up here: a pair without '=' makes ss[1] throw, and a
				// repeated key makes ToDictionary throw. Because Msg is set on this path,
				// GetUserInfoItem then returns null.
				return new AuthorizationCodeItem
				{
					Code = "-1",
					Msg = exc.Message
				};
			}
		}
	}
}
