/*
 * Supports running a desktop app as a single instance. IsRunning probes a named mutex.
 * GetRunningProcess finds another process with the current process's name. HandleRunningProcess
 * restores and focuses one of its windows. The window is found by the process's main window handle
 * when there is one, and otherwise by an exact title search over top-level windows.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace syneTia
{
    public class Processor
    {
        #region 方法 Method

        /// <summary>
        /// Value passed to ShowWindowAsync to restore and show a window normally.
        /// </summary>
        private const int SwShowNormal = 1;

        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr child, string strclass, string strname);

        [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The named mutex that the first instance keeps while it runs.
        /// </summary>
        private static Mutex _runningMutex;

        public bool IsRunning(string productName)
        {
            bool createdNew;
            var mutex = new Mutex(false, productName, out createdNew);
            if (createdNew)
                _runningMutex = mutex;
            else
                mutex.Close();
            return !createdNew;
        }

        public static Process GetRunningProcess()
        {
            var current = Process.GetCurrentProcess();
            // Returns the first other process with the same name, or null when this is the only
            // one.
            return Process.GetProcessesByName(current.ProcessName).FirstOrDefault(process => process.Id != current.Id);
        }

        public static void HandleRunningProcess(string windowTitle)
        {
            // A null class name with no parent searches top-level windows whose title equals
            // windowTitle exactly.
            var hWnd = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, windowTitle);
            if (hWnd == IntPtr.Zero) return;
            // ShowWindowAsync posts the show request without waiting for the target window to
            // handle it.
            ShowWindowAsync(hWnd, SwShowNormal);
            SetForegroundWindow(hWnd);
        }

        public static void HandleRunningProcess(Process process, string windowTitle)
        {
            // MainWindowHandle is zero when the process has no visible main window, so the title
            // search is used instead.
            if (process.MainWindowHandle == IntPtr.Zero)
            {
                var hWnd = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, windowTitle);
                if (hWnd == IntPtr.Zero) return;
                ShowWindowAsync(hWnd, SwShowNormal);
                SetForegroundWindow(hWnd);
            }
            else
            {
                ShowWindowAsync(process.MainWindowHandle, SwShowNormal);
                SetForegroundWindow(process.MainWindowHandle);
            }
        }

        #endregion
    }
}
