/*
 * Calls the installer helper library's static commands against a temporary folder and checks their
 * bool or string results and the files they leave behind. The folder path is only chosen when the
 * instance is made; tests create the folder themselves or through DirectoryCreate, and Dispose
 * removes it only if it exists. The process tests run /bin/sh and /bin/true, so they need a
 * Unix-like system.
 */
using System;
using System.IO;
using Agilent.Analytical.Installation.CustomActions;
using Xunit;

namespace Tests
{
    public class CustomActionsTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ca-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_dir)) Directory.Delete(m_dir, true);
        }

        [Fact]
        public void FileAndFolderActionsWorkOnAFolder()
        {
            string sub = Path.Combine(m_dir, "sub");
            // DirectoryCreate makes the missing parent m_dir as well as sub.
            Assert.True(SystemCommands.DirectoryCreate(sub));
            File.WriteAllText(Path.Combine(m_dir, "a.txt"), "x");
            // FileCopy creates the missing destination folder "new" and renames the file on the
            // way.
            Assert.True(SystemCommands.FileCopy(m_dir, "a.txt", Path.Combine(m_dir, "new"), "b.txt"));
            Assert.True(File.Exists(Path.Combine(m_dir, "new", "b.txt")));
            Assert.True(SystemCommands.FileReplace(m_dir, "a.txt", sub, "c.txt"));
            // The same replace run a second time reports false.
            Assert.False(SystemCommands.FileReplace(m_dir, "a.txt", sub, "c.txt"));
            Assert.True(SystemCommands.FileDelete(sub, "c.txt"));
            // Deleting a file that is not there still counts as success.
            Assert.True(SystemCommands.FileDelete(sub, "missing.txt"));
            // A read-only file inside shows that moving and deleting the folder still succeed with
            // such a file in it.
            File.SetAttributes(Path.Combine(m_dir, "new", "b.txt"), FileAttributes.ReadOnly);
            Assert.True(SystemCommands.DirectoryMove(Path.Combine(m_dir, "new"), Path.Combine(m_dir, "moved")));
            Assert.True(SystemCommands.DirectoryDelete(Path.Combine(m_dir, "moved")));
            Assert.False(Directory.Exists(Path.Combine(m_dir, "moved")));
            // Deleting a folder that no longer exists returns false, unlike FileDelete on a
            // missing file.
            Assert.False(SystemCommands.DirectoryDelete(Path.Combine(m_dir, "moved")));
        }

        [Fact]
        public void StringReplaceAndDriveRoot()
        {
            Assert.Equal("a-b", SystemCommands.StringReplace("a+b", "+", "-"));
            // A null input gives an empty string, and an empty search text leaves the input
            // unchanged instead of failing as String.Replace would.
            Assert.Equal("", SystemCommands.StringReplace(null, "+", "-"));
            Assert.Equal("a+b", SystemCommands.StringReplace("a+b", "", "-"));
            Assert.Equal(Path.GetPathRoot(Path.GetTempPath()), SystemCommands.GetDriveLetter(Path.GetTempPath()));
        }

        [Fact]
        public void ShortcutUrlIsWrittenOnlyIntoAnExistingFolder()
        {
            Directory.CreateDirectory(m_dir);
            Assert.True(SystemCommands.CreateShortcutURL(m_dir, "Store", "http://127.0.0.1/store", "icon.ico"));
            string[] lines = File.ReadAllLines(Path.Combine(m_dir, "Store.url"));
            // The file is named after the shortcut with a .url extension and holds exactly these
            // three lines.
            Assert.Equal(new[] { "[InternetShortcut]", "URL=http://127.0.0.1/store", "IconFile=icon.ico" }, lines);
            // A missing target folder and an empty URL both return false.
            Assert.False(SystemCommands.CreateShortcutURL(Path.Combine(m_dir, "none"), "Store", "http://x", null));
            Assert.False(SystemCommands.CreateShortcutURL(m_dir, "Store", "", null));
        }

        [Fact]
        public void InstalldLineHasFixedColumns()
        {
            Directory.CreateDirectory(m_dir);
            Assert.True(MassHunter.UpdateINSTALLDFile(m_dir + Path.DirectorySeparatorChar, "INSTALLD", "Parts Finder", "07.00", "B."));
            string line = File.ReadAllLines(Path.Combine(m_dir, "INSTALLD"))[0];
            // The line starts with the short date, so the name column begins one past the date's
            // length but never before 16; a ten-character date still leaves it at 16. The name is
            // padded to 38 characters, followed by a space, the prefix and the version.
            int nameStart = Math.Max(16, DateTime.Now.ToShortDateString().Length + 1);
            Assert.Equal("Parts Finder".PadRight(38) + " B.07.00", line.Substring(nameStart));
        }

        [Fact]
        public void VersionHelpersReadSegmentsAndCompare()
        {
            Assert.Equal(2, FileSystem.GetVersionMajor("2.1.3.4"));
            Assert.Equal(1, FileSystem.GetVersionMinor("2.1.3.4"));
            Assert.Equal(3, FileSystem.GetVersionBuild("2.1.3.4"));
            Assert.Equal(4, FileSystem.GetVersionRevision("2.1.3.4"));
            // A missing segment reads as -1, while a string that is not a version gives 0.
            Assert.Equal(-1, FileSystem.GetVersionBuild("2.1"));
            Assert.Equal(0, FileSystem.GetVersionMajor("not a version"));
            // DWordToInt drops the leading # and parses the rest.
            Assert.Equal(42, FileSystem.DWordToInt("#42"));
            string dll = typeof(FileSystem).Assembly.Location;
            Assert.True(FileSystem.AssemblyVersionOlder(dll, "99.0.0.0") < 0);
            Assert.True(FileSystem.FileVersionOlder(dll, "0.0.0.1") > 0);
            Assert.Equal(0, FileSystem.FileVersionOlder(Path.Combine(m_dir, "missing.dll"), "1.0"));
        }

        [Fact]
        public void LogIssueAppendsStampedLinesToAFile()
        {
            Directory.CreateDirectory(m_dir);
            string log = Path.Combine(m_dir, "install.log");
            // LogIssue returns the message it logged; each call appends one line that starts with
            // "<" and ends with "> " and the message.
            Assert.Equal("first", EventLogger.LogIssue("first", log));
            EventLogger.LogIssue("second", log);
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("<", lines[0]);
            Assert.EndsWith("> second", lines[1]);
            // The exception overload writes the inner exception's message as well as the outer
            // one.
            string entry = EventLogger.LogIssue("failed", new InvalidOperationException("outer", new Exception("inner")));
            Assert.Contains("Message:     outer", entry);
            Assert.Contains("Message:     inner", entry);
        }

        [Fact]
        public void RunApplicationWaitsForARealProgramAndFailsOnAMissingOne()
        {
            Directory.CreateDirectory(m_dir);
            string marker = Path.Combine(m_dir, "ran");
            // /bin/sh touches a marker file, so the existence check right after shows
            // RunApplication waited for the program to end.
            Assert.True(SystemCommands.RunApplication("/bin/sh", "-c \"touch '" + marker + "'\""));
            Assert.True(File.Exists(marker));
            // A program that does not exist gives false, and RunMergeRHtmlExe returns false with
            // /bin/true as its program.
            Assert.False(SystemCommands.RunApplication(Path.Combine(m_dir, "no-such-program"), ""));
            Assert.False(SystemCommands.RunMergeRHtmlExe("/bin/true", m_dir, "guid", "repair", "Product"));
        }
    }
}
