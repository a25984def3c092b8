/*
 * Calls the installer custom actions in a fixed order on one folder under the system temp path and
 * prints each call's name with its returned value. Later calls rely on files that earlier ones
 * leave behind, and the final call removes the folder.
 */
using System;
using System.IO;
using Agilent.Analytical.Installation.CustomActions;

namespace Examples
{
    /// <summary>
    /// Calls the installer custom actions on a temp folder and prints what each returned.
    /// </summary>
    public static class CustomActionsExample
    {
        public static void Main()
        {
            string dir = Path.Combine(Path.GetTempPath(), "custom-actions-example");
            string sub = Path.Combine(dir, "sub");
            Print("DirectoryCreate", SystemCommands.DirectoryCreate(sub));
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "sample");
            // The readme.txt written just above is the source for both the copy and the replace,
            // and the copy made here is deleted two calls later.
            Print("FileCopy", SystemCommands.FileCopy(dir, "readme.txt", sub, "copy.txt"));
            Print("FileReplace", SystemCommands.FileReplace(dir, "readme.txt", sub, "moved.txt"));
            Print("FileDelete", SystemCommands.FileDelete(sub, "copy.txt"));
            Print("CreateShortcutURL", SystemCommands.CreateShortcutURL(dir, "Store", "http://127.0.0.1:8765/store", null));
            // The folder is passed with a trailing separator, and the next line reads the INSTALLD
            // file back to show the line that was written.
            Print("UpdateINSTALLDFile", MassHunter.UpdateINSTALLDFile(dir + Path.DirectorySeparatorChar, "INSTALLD", "Parts Finder", "07.00", "B."));
            Print("INSTALLD line", File.ReadAllText(Path.Combine(dir, "INSTALLD")).TrimEnd());
            Print("GetVersionMajor(2.1.3.4)", FileSystem.GetVersionMajor("2.1.3.4"));
            Print("GetVersionRevision(2.1.3.4)", FileSystem.GetVersionRevision("2.1.3.4"));
            // This compares the file version of the custom actions library itself with 9.0.
            Print("FileVersionOlder(this library, 9.0)", FileSystem.FileVersionOlder(typeof(FileSystem).Assembly.Location, "9.0"));
            Print("LogIssue to file", EventLogger.LogIssue("example entry", Path.Combine(dir, "install.log")));
            Print("LogIssue to event log", EventLogger.LogWarning("example warning"));
            Print("RunApplication(/bin/echo)", SystemCommands.RunApplication("/bin/echo", "hello from RunApplication"));
            Print("StringReplace", SystemCommands.StringReplace("C:/Program Files/App", "C:", "D:"));
            Print("GetDriveLetter", SystemCommands.GetDriveLetter(dir));
            Print("DirectoryDelete", SystemCommands.DirectoryDelete(dir));
        }

        private static void Print(string action, object result)
        {
            // String concatenation prints a null result as an empty string.
            Console.WriteLine(action + ": " + result);
        }
    }
}
