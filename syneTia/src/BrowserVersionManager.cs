/*
 * Sets the embedded WebBrowser control's emulation level for one process by writing a per-user
 * registry value derived from the installed browser version.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace syneTia
{
    public class BrowserVersionManager
    {
        public static void FixBrowserVersionForWebBrowserControl(string processName)
        {
            try
            {
                //获取本地IE浏览器的主版本号，并转换为对应的仿真模式值
                int ieVersion;
                // A temporary control is created only to read the installed browser's major
                // version, and it is disposed right after.
                using (var wb = new WebBrowser())
                {
                    ieVersion = wb.Version.Major;
                }
                int val;
                // Example: a major version of 11 or higher writes 11001, and versions below 8 fall
                // back to 7000.
                if (ieVersion >= 11)
                {
                    val = 11001;
                }
                else if (ieVersion == 10)
                {
                    val = 10001;

                }
                else if (ieVersion == 9)
                {
                    val = 9999;
                }
                else if (ieVersion == 8)
                {
                    val = 8888;
                }
                else
                {
                    val = 7000;
                }
                // CreateSubKey opens or creates the key under HKEY_CURRENT_USER, so no
                // machine-wide rights are needed.
                using (var registry = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    // The value name is processName plus ".exe", e.g. "app" becomes "app.exe", and
                    // the value is stored as a DWORD.
                    registry?.SetValue(processName + ".exe", val, RegistryValueKind.DWord);
                    registry?.Close();
                }
            }
            catch (Exception e)
            {
                // Any failure, including a registry access error, is only written to the console,
                // so the caller gets no signal.
                Console.WriteLine(e);
            }
        }
    }
}
