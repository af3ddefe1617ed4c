/*
 * Percent-encodes every UTF-8 byte of the input, including letters and digits.
 */
using System;
using System.Text;

namespace syneTia
{
    public class MyUrlEncoder
    {
        public static string UrlEncode(string url)
        {
            var strBuilder = new StringBuilder();
            var dataBytes = Encoding.UTF8.GetBytes(url);
            foreach (var t in dataBytes)
            {
                strBuilder.Append("%" + t.ToString("x2"));
            }
            return strBuilder.ToString();
        }
    }
}
