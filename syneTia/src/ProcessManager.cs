/*
 * Finds a process by name and gets its executable path. The path comes from the process's main
 * module when it can be read, and otherwise from a WMI Win32_Process query by process id. Lookup
 * errors are printed to the console and become null or an empty string.
 */
using System;
using System.Diagnostics;
using System.Management;

namespace syneTia
{
    public class ProcessManager
    {
        public static Process GetProcessByName(string processName)
        {
            try
            {
                var processes = Process.GetProcessesByName(processName);
                // When several processes match, the first one in the array is taken.
                return processes.Length > 0 ? processes[0] : null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public static string GetProcessExecutablePath(Process process)
        {
            var path = "";
            try
            {
                // MainModule can throw, for example when access is denied or the bitness differs;
                // WMI is then tried.
                path = process.MainModule.FileName;
            }
            catch (Exception)
            {
                using (var searcher = new ManagementObjectSearcher(
                    $"SELECT ExecutablePath FROM Win32_Process WHERE ProcessId = {process.Id}"))
                using (var results = searcher.Get())
                {
                    foreach (var o in results)
                    {
                        var mo = (ManagementObject)o;
                        // ExecutablePath may be null; the loop stops at the first non-blank value,
                        // and otherwise path can end as null.
                        path = mo["ExecutablePath"] as string;
                        if (!string.IsNullOrWhiteSpace(path)) break;
                    }
                }
            }
            return path;
        }

        public static string GetProcessExecutablePath(string processName)
        {
            try
            {
                var process = GetProcessByName(processName);
                // A missing process yields an empty string, not null.
                return process == null ? "" : GetProcessExecutablePath(process);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }
    }
}
