/*
 * The CallWebApi form of BaseClient, sent with a caller's HttpClient.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace syneTia
{
    public class BaseClient2
    {
        /// <summary>
        /// The caller owns the HttpClient; only the request and the response are disposed here.
        /// </summary>
        public static async Task<T> CallWebApi<T>(HttpClient httpClient, object entity, string url, string methodName, string appKey)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Headers.Add("MethodName", methodName);
                request.Headers.Add("AppKey", appKey);
                // A null entity goes out as an empty body, because ToJson gives "" for null.
                request.Content = new StringContent(BaseClient.ToJson(entity), Encoding.UTF8, "application/json");
                using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    // A non-success status throws here; a body that deserialises to null throws in
                    // ReadReply instead.
                    response.EnsureSuccessStatusCode();
                    return BaseClient.ReadReply<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false), url);
                }
            }
        }
    }
}
