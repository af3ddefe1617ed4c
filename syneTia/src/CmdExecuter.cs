/*
 * Starts a program with a script file as its argument and hands back its standard output.
 */
using System.Diagnostics;
using System.IO;

namespace syneTia
{
    public class CmdExecuter
    {
        public static StreamReader RunCmdScript(string exePath, string scriptPath)
        {
            var process = Process.Start(new ProcessStartInfo(exePath, "\"" + scriptPath + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            });
            return process.StandardOutput;
        }
    }
}
