/*
 * Static wrappers that write, read and remove values in an ASP.NET session by key.
 */
using System.Web.SessionState;

namespace syneTia
{
    public class SessionReaderWriter
    {
        public static void WriteSession(HttpSessionState session, string key, object value)
        {
            session[key] = value;
        }

        public static object ReadSession(HttpSessionState session, string key)
        {
            // A missing key and a stored null both return null, so callers cannot tell them apart.
            if (session[key] == null)
            {
                return null;
            }

            return session[key];
        }

        public static void DeleteSession(HttpSessionState session, string key)
        {
            session.Remove(key);
        }
    }
}
