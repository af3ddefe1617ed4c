/*
 * Returns the SHA-1 hash as 40 uppercase hex characters; BitConverter's 2F-A0 becomes 2FA0.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace syneTia
{
    public class Sha1Coder
    {
        public static string Sha1(string s)
        {
            // Encoding.Default is the system code page, so the hash of non-ASCII text depends on
            // the machine.
            var buffer = Encoding.Default.GetBytes(s);
            var data = SHA1.Create().ComputeHash(buffer);
            var sb = BitConverter.ToString(data).Replace("-", "");
            return sb;
        }
    }
}
