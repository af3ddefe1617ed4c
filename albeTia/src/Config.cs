/*
 * OAuth settings for a third-party sign-in: app credentials, the redirect address, and endpoint
 * addresses built from a site root that appSettings can override.
 */
using System.Configuration;

namespace albeTia
{
	class Config
	{
		public Config()
		{
		}

		public static string AppKey = "YOUR_APP_KEY";
		public static string AppSecret = "YOUR_APP_SECRET";
		public static string RedirectUrl = "http://www.studio.example/app/thirdpartyloginmanagement/zbjloginhandler.ashx";
		/// <summary>
		/// OAuth站点地址: 调用程序 appSettings 的 OauthSiteUrl, 缺省为下列地址
		/// </summary>
		public static string OauthSiteUrl = ConfigurationManager.AppSettings["OauthSiteUrl"] ?? "http://openapi.zbj.com";
		/// <summary>
		/// {0}, {1} and {2} take the client id, redirect address and state. This line and the two
		/// below need OauthSiteUrl to be initialized first, which declaration order ensures.
		/// </summary>
		public static string GetAuthorizationCodeUrl = OauthSiteUrl + "/oauth2/authorize?client_id={0}&response_type=code&redirect_uri={1}&scope=zbj.user.getUserBriefInfo-1.0&state={2}";
		public static string GetAccessTokenUrl = OauthSiteUrl + "/oauth2/accesstoken";
		public static string GetUserInfoApiUrl = OauthSiteUrl + "/router";
	}
}
