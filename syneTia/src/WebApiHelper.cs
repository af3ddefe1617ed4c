/*
 * Posts values as an application/x-www-form-urlencoded form and returns the reply text. The values
 * are written as given: a caller encodes whatever needs encoding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace syneTia
{
    public class WebApiHelper
    {
        public static string Post(string url, Dictionary<string, object> values)
        {
            var form = string.Join("&", values.Select(pair => pair.Key + "=" + pair.Value));
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, form);
            }
        }
    }
}
