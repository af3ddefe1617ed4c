/*
 * Creates and checks .lnk shortcuts in the current user's Desktop and Start Menu folders. Each
 * public method builds the path as folder\name.lnk. The create methods pass that path to
 * CreateShortcut, which drives a COM shell object through late-bound calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using File = System.IO.File;

namespace syneTia
{
    public class ShortcutManager
    {
        public static bool CreateDesktopShortcut(string fileName, string shortcutName)
        {
            // shortcutName becomes part of the file name, so characters that are invalid in file
            // names make the path invalid.
            string pathLink = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + shortcutName + ".lnk";
            return CreateShortcut(fileName, shortcutName, pathLink);
        }

        public static bool DesktopShortcutExists(string shortcutName)
        {
            string pathLink = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + shortcutName + ".lnk";
            // Checks only that a file with this name exists, not what it points to.
            return File.Exists(pathLink);
        }

        public static bool CreateStartMenuShortcut(string fileName, string shortcutName)
        {
            string pathLink = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\" + shortcutName + ".lnk";
            return CreateShortcut(fileName, shortcutName, pathLink);
        }

        public static bool StartMenuShortcutExists(string shortcutName)
        {
            string pathLink = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\" + shortcutName + ".lnk";
            return File.Exists(pathLink);
        }

        private static bool CreateShortcut(string fileName, string shortcutName, string pathLink)
        {
            Type type = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
            // Because the calls are late-bound through dynamic, the member names below are checked
            // only at run time.
            dynamic shell = Activator.CreateInstance(type);
            dynamic shortcut = shell.CreateShortcut(pathLink);
            shortcut.TargetPath = fileName;
            // The working directory is the caller's current directory, not the target's folder, so
            // it depends on where the app was started.
            shortcut.WorkingDirectory = Environment.CurrentDirectory;
            shortcut.WindowStyle = 1;
            shortcut.Description = shortcutName;
            shortcut.Save();
            // Always returns true; a COM failure throws instead of returning false.
            return true;
        }
    }
}
