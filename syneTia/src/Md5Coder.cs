/*
 * Returns the MD5 hash of the UTF-8 bytes as 32 uppercase hex characters, in the manner of Sha1Coder.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace syneTia
{
    public class Md5Coder
    {
        public static string Md5(string s)
        {
            var buffer = Encoding.UTF8.GetBytes(s);
            var data = MD5.Create().ComputeHash(buffer);
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
