/*
 * The web-API client of the cloud service. Each call posts the entity as JSON (no body for a null
 * entity) to the endpoint URL, with the operation and the client parameters as headers, and reads
 * the reply body back as T. A refusal comes back as T with Exception set; transport failures and an
 * empty reply throw, so no call returns null.
 */
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace syneTia
{
    public class BaseClient
    {
        public static T CallWebApi<T>(object entity, string url, string methodName, string appKey, CommonParamModel commonParamModel = null)
        {
            var headers = new WebHeaderCollection { { "MethodName", methodName } };
            return Post<T>(url, ToJson(entity), AddCommonParam(headers, appKey, commonParamModel));
        }

        public static T CallRestFulWebApi<T>(object entity, string url, string appKey, CommonParamModel commonParamModel = null)
        {
            return Post<T>(url, ToJson(entity), AddCommonParam(new WebHeaderCollection(), appKey, commonParamModel));
        }

        /// <summary>
        /// 调用服务: 参数数组以JSON数组发送 (byte[] 为base64), 单个对象按原样发送
        /// </summary>
        public static T CallService<T>(object args, string url, string methodName)
        {
            return Post<T>(url, ToJson(args), new WebHeaderCollection { { "MethodName", methodName } });
        }

        public static T CallEsWebApi<T>(object entity, string url, EsCommonParamModel p)
        {
            var headers = new WebHeaderCollection
            {
                { "PlatformId", p.PlatformId }, { "ClientVersion", p.ClientVersion }, { "DiskSn", p.DiskSn },
                { "Appid", p.Appid }, { "Timestamp", p.Timestamp }, { "Sign", p.Sign }
            };
            return Post<T>(url, ToJson(entity), headers);
        }

        internal static string ToJson(object entity)
        {
            return entity == null ? "" : JsonConvert.SerializeObject(entity);
        }

        internal static WebHeaderCollection AddCommonParam(WebHeaderCollection headers, string appKey, CommonParamModel commonParamModel)
        {
            headers.Add("AppKey", appKey);
            if (commonParamModel != null)
            {
                headers.Add("PlatformId", commonParamModel.PlatformId.ToString());
                headers.Add("DiskSn", commonParamModel.DiskSn);
                headers.Add("ClientVersion", commonParamModel.ClientVersion);
                headers.Add("ClientOemTag", commonParamModel.ClientOemTag);
            }
            return headers;
        }

        internal static T ReadReply<T>(string reply, string url)
        {
            var result = JsonConvert.DeserializeObject<T>(reply);
            if (result == null)
            {
                throw new InvalidDataException("No reply from " + url);
            }
            return result;
        }

        private static T Post<T>(string url, string body, WebHeaderCollection headers)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8, Headers = headers })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                return ReadReply<T>(client.UploadString(url, "POST", body), url);
            }
        }
    }
}
