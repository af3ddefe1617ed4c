/*
 * Exchanges an authorization code for an access token. It builds the request fields, signs them
 * with the app secret, posts them and parses the JSON reply into an AccessTokenItem. Any exception
 * becomes an item with ErrCode -1 and the exception message.
 */
using System;
using System.Collections.Generic;
using syneTia;
using Newtonsoft.Json;

namespace albeTia
{
	/// <summary>
	/// AccessToken管理
	/// </summary>
	class AccessTokenManager
	{
		/// <summary>
		/// 获得access token item
		/// </summary>
		/// <returns>The access token item.</returns>
		internal static AccessTokenItem GetAccessTokenItem(string appId, string redirectUrl, string code, string appSecret)
		{
			try
			{
				// The signature covers these four fields with the raw redirect URL, so it must be
				// computed before the URL is percent-encoded below.
				var dict = new Dictionary<string, object> {
					{ "client_id", appId },
					{ "code", code },
					{ "grant_type", "authorization_code" },
					{ "redirect_uri", Config.RedirectUrl }
				};
				//生成签名
				var sign = Common.OauthSign(dict, appSecret);
				//redirect_uri参数需要进行urlencode
				dict["redirect_uri"] = Common.UrlEncode(dict["redirect_uri"].ToString());
				// The signature goes in the client_secret field. It is added after signing, so it
				// is not part of its own input.
				dict.Add("client_secret", sign);
				var text = WebApiHelper.Post(Config.GetAccessTokenUrl, dict);
				return JsonConvert.DeserializeObject<AccessTokenItem>(text);
			}
			catch (Exception exc)
			{
				return new AccessTokenItem
				{
					ErrCode = -1,
					ErrMsg = exc.Message
				};
			}
		}

		/// <summary>
		/// 获取accesstoken的refreshtoken
		/// </summary>
		/// <returns>The access token item by refresh.</returns>
		internal static AccessTokenItem GetAccessTokenItemByRefresh()
		{
			return null;
		}

	}
}
