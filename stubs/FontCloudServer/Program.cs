/*
 * Stand-in for the vendor's cloud service and the OAuth sign-in site, which cannot be reached here
 * (see README). It is a loopback HTTP program: `FontCloudServer.exe PORT [SEED]` listens on
 * 127.0.0.1:PORT and keeps an in-memory store seeded from seed.json beside it. Every answer is
 * computed from the request and what earlier requests stored. Wire contract: each call is a POST of
 * the entity as JSON to /api/<Config field> or /es/<EsConfig field>, the operation in the MethodName
 * header; the reply is the entity as JSON, a refusal the same entity with Exception set. Kept
 * files are served from /files/.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using IxleTia;
using Newtonsoft.Json;
using syneTia;

namespace FontCloudServer
{
    /// <summary>
    /// One request as the handlers see it.
    /// </summary>
    public class Call
    {
        public string Key;
        public string Method;
        public string Body;
        public NameValueCollection Headers;
        public NameValueCollection Query;

        public T Read<T>() where T : new()
        {
            return string.IsNullOrWhiteSpace(Body) ? new T() : JsonConvert.DeserializeObject<T>(Body) ?? new T();
        }
    }

    public static class Program
    {
        /// <summary>
        /// Address of this server, e.g. http://127.0.0.1:18765, used for the URLs it hands out.
        /// </summary>
        public static string BaseUrl;

        /// <summary>
        /// Handlers by "Key/MethodName" (CallWebApi, CallService) or by "Key" (CallRestFulWebApi).
        /// </summary>
        public static readonly Dictionary<string, Func<Call, object>> Handlers = new Dictionary<string, Func<Call, object>>();

        /// <summary>
        /// Kept files by the path under /files/.
        /// </summary>
        public static readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 18765;
            var seedFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            BaseUrl = "http://127.0.0.1:" + port;
            Store.Load(seedFile);
            AccountApi.Register();
            FontApi.Register();
            EnterpriseApi.Register();
            var listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Console.WriteLine("FontCloudServer (stand-in) listening on " + BaseUrl);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Serve(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            if (path.StartsWith("/files/"))
            {
                byte[] data;
                if (!Files.TryGetValue(path.Substring(7), out data))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                context.Response.OutputStream.Write(data, 0, data.Length);
                return;
            }

            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var segments = path.Trim('/').Split('/');
            var call = new Call
            {
                Key = segments[segments.Length - 1],
                Method = request.Headers["MethodName"],
                Body = body,
                Headers = request.Headers,
                Query = request.QueryString
            };

            if (path.StartsWith("/oauth2/") || path == "/router")
            {
                OAuthSite.Serve(context, call);
                return;
            }

            object reply;
            Func<Call, object> handler;
            if (segments[0] == "es")
            {
                reply = EnterpriseApi.Serve(call);
            }
            else if (Handlers.TryGetValue(call.Key + "/" + call.Method, out handler) || Handlers.TryGetValue(call.Key, out handler))
            {
                reply = call.Headers["PlatformId"] != null && new RequestHeaderItem(call.Headers).IsInvalid
                    ? Refuse<BaseDataEntity>("000004")
                    : handler(call);
            }
            else
            {
                context.Response.StatusCode = 404;
                return;
            }
            var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(json, 0, json.Length);
        }

        /// <summary>
        /// A refusal: the reply entity with Exception set and the code's message from ExceptionItem.
        /// </summary>
        public static T Refuse<T>(string code) where T : BaseDataEntity, new()
        {
            return new T { Exception = true, ExceptionCode = code, ExceptionMessage = ExceptionItem.Dict[code].MsgDict["En"] };
        }

        /// <summary>
        /// Keeps a file and returns the URL that serves it.
        /// </summary>
        public static string Keep(string name, byte[] data)
        {
            Files[name] = data;
            return BaseUrl + "/files/" + name;
        }
    }
}
