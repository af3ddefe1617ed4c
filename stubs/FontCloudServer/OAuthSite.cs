/*
 * Stand-in for the third-party OAuth sign-in site that albeTia uses (see Program.cs): authorize
 * redirects back with a fresh code, accesstoken trades a code for a token when the client_secret
 * sign checks out, and the router answers the token's user. Its clients and users come from
 * seed.json.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using syneTia;

namespace FontCloudServer
{
    public static class OAuthSite
    {
        /// <summary>code → (client id, openid), token → openid</summary>
        private static readonly Dictionary<string, KeyValuePair<string, string>> Codes = new Dictionary<string, KeyValuePair<string, string>>();
        private static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();

        public static void Serve(HttpListenerContext context, Call call)
        {
            if (call.Key == "authorize")
            {
                var query = call.Query;
                // Chooses the user from the login query value, or else the first seeded user,
                // without any sign-in step; an OAuth 2.0 authorization server authenticates the
                // resource owner before it issues a code.
                var user = Store.Seed.OAuthUsers.FirstOrDefault(u => u.userName == query["login"]) ?? Store.Seed.OAuthUsers.First();
                string redirect;
                if (!Store.Seed.OAuthClients.ContainsKey(query["client_id"] ?? ""))
                {
                    redirect = query["redirect_uri"] + "?state=" + query["state"] + "&msg=unknown_client&code=1102";
                }
                else
                {
                    var code = Guid.NewGuid().ToString("N");
                    Codes[code] = new KeyValuePair<string, string>(query["client_id"], user.openid);
                    redirect = query["redirect_uri"] + "?state=" + query["state"] + "&code=" + code;
                }
                context.Response.Redirect(redirect);
                return;
            }

            var form = HttpUtility.ParseQueryString(call.Body);
            object reply;
            if (call.Key == "accesstoken")
            {
                KeyValuePair<string, string> grant;
                var clientId = form["client_id"] ?? "";
                if (!Codes.TryGetValue(form["code"] ?? "", out grant) || grant.Key != clientId)
                    reply = new { errcode = 1201, errmsg = "invalid code" };
                else if (Sign(form, Store.Seed.OAuthClients[clientId], "client_secret") != form["client_secret"])
                    reply = new { errcode = 1202, errmsg = "invalid client_secret" };
                else
                {
                    Codes.Remove(form["code"]);
                    var token = Guid.NewGuid().ToString("N");
                    // The token is kept here with no expiry, though the reply gives expires_in of
                    // 7200 seconds; in OAuth 2.0 that value is the token's lifetime in seconds,
                    // after which the server no longer accepts it.
                    Tokens[token] = grant.Value;
                    reply = new { access_token = token, expires_in = 7200, openid = grant.Value, scope = "zbj.user.getUserBriefInfo-1.0" };
                }
            }
            else
            {
                string secret, openid;
                if (!Store.Seed.OAuthClients.TryGetValue(form["appKey"] ?? "", out secret) || Sign(form, secret, "sign") != form["sign"])
                    reply = new { errcode = 1202, errmsg = "invalid sign" };
                else if (form["method"] != "zbj.user.getUserBriefInfo" || !Tokens.TryGetValue(form["accessToken"] ?? "", out openid) || openid != form["openid"])
                    reply = new { errcode = 1203, errmsg = "invalid access token" };
                else
                    reply = Store.Seed.OAuthUsers.First(u => u.openid == openid);
            }
            var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(json, 0, json.Length);
        }

        /// <summary>
        /// The site's sign: SHA-1 of secret + the sorted "keyvalue" pairs (all but the sign itself) + secret.
        /// </summary>
        private static string Sign(System.Collections.Specialized.NameValueCollection form, string secret, string signKey)
        {
            var list = form.AllKeys.Where(k => k != signKey).Select(k => k + form[k]).ToList();
            list.Sort();
            return Sha1Coder.Sha1(secret + string.Concat(list) + secret).ToUpper();
        }
    }
}
