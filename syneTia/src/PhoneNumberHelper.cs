/*
 * Normalises a phone number. A leading space becomes +, an invalid number returns an empty string,
 * and a +86 prefix is removed.
 */
namespace syneTia
{
    public static class PhoneNumberHelper
    {
        public static string GlobalPhoneNumberParse(string phoneNumber)
        {
            var p = phoneNumber;
            if (p.StartsWith(" "))
            {
                p = "+" + p.Trim();
            }

            return !MyRegex.IsTelAd(p) ? "" : p.StartsWith("+86") ? p.Substring(3) : p;
        }
    }
}
