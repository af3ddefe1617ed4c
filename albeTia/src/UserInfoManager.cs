/*
 * Turns an authorization callback query into the user's brief info in three steps. First it checks
 * the query and takes its code, then it trades the code for an access token and openid, then it
 * calls the user info API with a signed request. Errors from the token step or the API call come
 * back as a UserInfoItem with ErrCode set. An invalid, replayed or error callback gives null.
 */
using System;
using System.Collections.Generic;
using syneTia;
using Newtonsoft.Json;

namespace albeTia
{
	/// <summary>
	/// 用户信息管理
	/// </summary>
	public class UserInfoManager
	{
		/// <summary>
		/// 获得userinfoitem
		/// </summary>
		/// <returns>The user info item.</returns>
		/// <param name="query">Query.</param>
		public static UserInfoItem GetUserInfoItem(string query)
		{
			var ai = AuthorizationCodeManager.GetAuthorizationCode(query);
			// A callback that carries msg counts as an error, and so does the catch path that sets
			// Msg; both return null rather than a user.
			if (ai != null && string.IsNullOrWhiteSpace(ai.Msg) && !string.IsNullOrWhiteSpace(ai.Code))
			{
				return GetUserInfoItemByCode(ai.Code);
			}
			return null;
		}

		/// <summary>
		/// 根据AuthorizationCode获得userinfoitem
		/// </summary>
		/// <returns>The user info item by code.</returns>
		/// <param name="code">Code.</param>
		public static UserInfoItem GetUserInfoItemByCode(string code)
		{
			if (string.IsNullOrWhiteSpace(code))
			{
				return null;
			}
			var ti = AccessTokenManager.GetAccessTokenItem(Config.AppKey, Config.RedirectUrl, code, Config.AppSecret);
			// Any nonzero code stops here, including the -1 from a thrown exception. It is passed
			// on with its message, and the user info API is not called.
			if (ti.ErrCode != 0)
			{
				return new UserInfoItem { ErrCode = ti.ErrCode, ErrMsg = ti.ErrMsg };
			}
			return GetUserInfoItem(Config.AppKey, ti.AccessToken, Config.AppSecret, ti.OpenId);
		}

		/// <summary>
		/// 获得userinfoitem
		/// </summary>
		/// <returns>The user info item.</returns>
		private static UserInfoItem GetUserInfoItem(string appKey, string accessToken, string appSecret, string openid)
		{
			try
			{
				// All of these fields, the timestamp included, are signed together. Any added or
				// changed field must therefore go in before OauthSign runs.
				var dict = new Dictionary<string, object> {
					{ "appKey", appKey },
					{ "accessToken", accessToken },
					{ "format", "json" },
					{ "locale", "zh_CN" },
					{ "method", "zbj.user.getUserBriefInfo" },
					{ "openid", openid },
					{ "timestamp", Environ.LongTimeStamp },
					{ "type", 1 },
					{ "v", "1.0"}
				};
				var sign = Common.OauthSign(dict, appSecret);
				dict.Add("sign", sign);
				var text = WebApiHelper.Post(Config.GetUserInfoApiUrl, dict);
				return JsonConvert.DeserializeObject<UserInfoItem>(text);
			}
			catch (Exception exc)
			{
				return new UserInfoItem
				{
					ErrCode = -1,
					ErrMsg = exc.Message
				};
			}
		}
	}
}
