/*
 * The application's data folders (created when first asked for, each ending in a separator) and
 * the client version of an assembly.
 */
using System;
using System.IO;
using System.Reflection;

namespace syneTia
{
    public class ApplicationManager
    {
        public static string ApplicationDataPath => GetFolder("");

        public static string ApplicationDataTempPath => GetFolder("Temp");

        public static string EsApplicationDataTempPath => GetFolder("EsTemp");

        public static string GetClientVersion(Assembly assembly)
        {
            var version = assembly.GetName().Version;
            return version == null ? "1.0.0.0" : version.ToString();
        }

        private static string GetFolder(string name)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "syneTia", name);
            Directory.CreateDirectory(path);
            return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }
    }
}
