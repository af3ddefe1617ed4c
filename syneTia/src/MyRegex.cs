/*
 * Checks phone numbers and e-mail addresses on the trimmed input; a null string throws because
 * Trim is called on it.
 */
using System.Text.RegularExpressions;

namespace syneTia
{
    public class MyRegex
    {
        public static bool IsTel(string s)
        {
            // Needs exactly 11 digits that start with 1;
            // 13812345678 passes and 23812345678 fails.
            return Regex.IsMatch(s.Trim(), @"^\d+$") && s.Trim().Length == 11 && s.Trim().Substring(0, 1) == "1";
        }

        public static bool IsTelAd(string s)
        {
            return Regex.IsMatch(s.Trim(),
                @"^((\+\d{1,3}(-| )?\(?\d\)?(-| )?\d{1,5})|(\(?\d{2,6}\)?))(-| )?(\d{3,4})(-| )?(\d{4})(( x| ext)\d{1,5}){0,1}$");
        }

        public static bool IsEmail(string s)
        {
            return Regex.IsMatch(s.Trim(), @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }
    }
}
