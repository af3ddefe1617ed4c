/*
 * Holds the JSON reply of the access token request, mapping its snake_case fields onto properties
 * for deserialization.
 */
using Newtonsoft.Json;

namespace albeTia
{
	class AccessTokenItem
	{
		[JsonProperty("access_token")]
		public string AccessToken { get; set; }

		[JsonProperty("expires_in")]
		public int ExpiresIn { get; set; }

		[JsonProperty("refresh_token")]
		public string RefreshToken { get; set; }

		[JsonProperty("openid")]
		public string OpenId { get; set; }

		[JsonProperty("scope")]
		public string Scope { get; set; }

		/// <summary>
		/// This stays 0 when the reply has no errcode field, and callers read 0 as success.
		/// </summary>
		[JsonProperty("errcode")]
		public int ErrCode { get; set; }

		[JsonProperty("errmsg")]
		public string ErrMsg { get; set; }
	}
}
