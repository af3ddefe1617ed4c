using Newtonsoft.Json;

namespace albeTia
{
	/// <summary>
	/// 用户信息结构
	/// </summary>
	public class UserInfoItem
	{
		/// <summary>
		/// 昵称
		/// </summary>
		/// <value>The nickname.</value>
		[JsonProperty("nickname")]
		public string Nickname { get; set; }

		/// <summary>
		/// 服务超人的用户名
		/// </summary>
		/// <value>The name of the user.</value>
		[JsonProperty("userName")]
		public string UserName { get; set; }

		[JsonProperty("sex")]
		public int Sex { get; set; }

		[JsonProperty("mobile")]
		public string Mobile { get; set; }

		[JsonProperty("userEmail")]
		public string UserEmail { get; set; }

		[JsonProperty("avatarPath")]
		public string AvatarPath { get; set; }

		[JsonProperty("openid")]
		public string OpenId { get; set; }

		[JsonProperty("errcode")]
		public int ErrCode { get; set; }

		[JsonProperty("errmsg")]
		public string ErrMsg { get; set; }
	}
}
