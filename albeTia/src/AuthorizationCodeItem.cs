/*
 * Carries the code and the optional msg taken from the authorization callback query.
 */
using Newtonsoft.Json;

namespace albeTia
{
	class AuthorizationCodeItem
	{
		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("msg")]
		public string Msg { get; set; }
	}
}
