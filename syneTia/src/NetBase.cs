/*
 * Network probes for the local machine. They list local addresses, match an IPv4 subnet prefix,
 * find the public IP by scraping two web pages, ask WinINet whether a connection exists, ping a
 * host and check whether a URL answers. The public IP lookup tries the ip138 page first and uses
 * the net.cn page only when the first returns blank; both report any failure as an empty string.
 * The URL checks differ in failure handling: CheckWebApi lets exceptions escape, CheckWebApiClient
 * catches only WebException, and CheckWebApiConnection catches everything.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace syneTia
{
    public class NetBase
    {
        /// <summary>
        /// Windows-only P/Invoke; IsConnectInternet passes 0 for both arguments and returns the
        /// result unchanged.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(int description, int reservedValue);

        public static IPAddress[] GetLocalIps()
        {
            // Resolves the machine's own host name, so the array can hold IPv6 addresses as well
            // as IPv4.
            var localIps = Dns.GetHostAddresses(Dns.GetHostName());
            return localIps;
        }

        public static bool IsSameLocalSubsetTo(string subsetString)
        {
            return GetLocalIps().Where(address => address.ToString().Split('.').Length == 4).ToList().Any(address => address.ToString().Substring(0, address.ToString().LastIndexOf('.')) == subsetString);
        }

        public static string GetLocalPublicIp()
        {
            var publicIp = GetLocalPublicIpByIp138();
            if (string.IsNullOrWhiteSpace(publicIp))
            {
                publicIp = GetLocalPublicIpByWanWang();
            }
            return publicIp;
        }

        private static string GetLocalPublicIpByIp138()
        {
            var publicIp = "";
            try
            {
                using (var stream = WebRequest.Create("http://www.ip138.com/ips138.asp").GetResponse().GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (var reader = new StreamReader(stream, Encoding.Default))
                        {
                            var allContent = reader.ReadToEnd();
                            // The offset 9 is the length of the marker text, so posStart lands on
                            // the first character after the opening bracket, and the address runs
                            // to the next closing bracket; without the marker, posStart is 8 and
                            // the page gives no address.
                            var posStart = allContent.IndexOf("您的IP地址是：[", StringComparison.Ordinal) + 9;
                            var posEnd = allContent.IndexOf("]", posStart, StringComparison.Ordinal);
                            publicIp = posStart < 9 ? "" : allContent.Substring(posStart, posEnd - posStart);
                            reader.Close();
                        }
                        stream.Close();
                    }
                }
            }
            catch (Exception)
            {
                // Network errors and Substring failures both end here as an empty string, which
                // makes GetLocalPublicIp try the fallback page.
                publicIp = "";
            }
            return publicIp;
        }

        private static string GetLocalPublicIpByWanWang()
        {
            var publicIp = "";
            try
            {
                using (var stream = WebRequest.Create("http://www.net.cn/static/customercare/yourip.asp").GetResponse().GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (var reader = new StreamReader(stream, Encoding.Default))
                        {
                            var allContent = reader.ReadToEnd();
                            // The offset 14 is the length of the marker text, and the address runs
                            // from there to the next comma; without the marker, posStart is 13 and
                            // the page gives no address.
                            var posStart = allContent.IndexOf("您的本地上网IP是：<h2>", StringComparison.Ordinal) + 14;
                            var posEnd = allContent.IndexOf(",", posStart, StringComparison.Ordinal);
                            publicIp = posStart < 14 ? "" : allContent.Substring(posStart, posEnd - posStart);
                            reader.Close();
                        }
                        stream.Close();
                    }
                }
            }
            catch (Exception)
            {
                publicIp = "";
            }
            return publicIp;
        }

        public static bool IsConnectInternet()
        {
            // True means Windows reports some connection; it says nothing about whether a given
            // host is reachable.
            var result = InternetGetConnectedState(0, 0);
            return result;
        }

        public static bool PingIpOrDomainName(string strIpOrDomainName)
        {
            try
            {
                var pingSender = new Ping();
                // Sends an empty payload with the don't-fragment flag and a timeout of 120
                // milliseconds; any slower reply counts as a failure.
                var options = new PingOptions { DontFragment = true };
                var data = "";
                var buffer = Encoding.UTF8.GetBytes(data);
                var timeout = 120;
                var reply = pingSender.Send(strIpOrDomainName, timeout, buffer, options);
                if (reply == null) return false;
                // Compares the status name as text, which is equivalent to checking
                // IPStatus.Success.
                return reply.Status.ToString().Trim() == "Success";
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckWebApi(string apiUrl)
        {
            // GetResponse throws for error status codes and network failures, so those reach the
            // caller; a non-HTTP response casts to null and returns false.
            using (var webRes = WebRequest.Create(apiUrl).GetResponse() as HttpWebResponse)
            {
                if (webRes != null && webRes.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool CheckWebApiClient(string apiUrl)
        {
            try
            {
                using (var wc = new WebClient())
                {
                    // Any body that downloads without a WebException counts as success; the
                    // content is discarded.
                    wc.DownloadString(apiUrl);
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public static bool CheckWebApiConnection(string apiUrl)
        {
            try
            {
                using (var client = new WebClient())
                using (var stream = client.OpenRead(apiUrl))
                {
                    stream?.Close();
                    return true;
                }
            }
            catch
            {
                // Every exception type returns false here, not only WebException.
                return false;
            }
        }
    }
}
