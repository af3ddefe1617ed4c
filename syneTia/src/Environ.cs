/*
 * Stamps of the local clock: TimeStamp (yyyyMMddHHmmssfff), DateStamp (yyyyMMdd) and
 * LongTimeStamp (milliseconds since 1970-01-01 UTC).
 */
using System;

namespace syneTia
{
    public class Environ
    {
        public static string TimeStamp => DateTime.Now.ToString("yyyyMMddHHmmssfff");

        public static string DateStamp => DateTime.Now.ToString("yyyyMMdd");

        public static string LongTimeStamp =>
            ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds).ToString();
    }
}
