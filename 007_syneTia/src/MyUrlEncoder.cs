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
                // Convert.ToString(t, 16) gives lowercase hex without padding, so byte 0x41
                // becomes %41 and byte 10 becomes %a.
                strBuilder.Append("%" + Convert.ToString(t, 16));
            }
            return strBuilder.ToString();
        }
    }
}
