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
		public static string GetAuthorizationCodeUrl = "http://openapi.zbj.com/oauth2/authorize?client_id={0}&response_type=code&redirect_uri={1}&scope=zbj.user.getUserBriefInfo-1.0&state={2}";
		public static string GetAccessTokenUrl = "http://openapi.zbj.com/oauth2/accesstoken";
		public static string GetUserInfoApiUrl = "http://openapi.zbj.com/router";
	}
}
