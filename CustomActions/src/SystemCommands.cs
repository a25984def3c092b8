/*
 * Provides installer helper operations: running external programs hidden and waiting for them, and
 * building command lines for the MergeRHtml tool, InstallUtil and RegAsm. It also writes .url
 * shortcut files and copies, moves, deletes and sets permissions on files and directories. The
 * command-line helpers funnel through RunApplication, which returns true once the process has
 * exited and does not inspect its exit code. Each operation reports success as a bool. Most
 * failures are logged through EventLogger, while the directory create, delete and move helpers
 * return false silently.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.AccessControl;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class SystemCommands
    {
        /// <summary>
        /// Blocks until the started process exits. Failures to start, such as a missing executable,
        /// reach the catch and are logged with the full command line. A program that runs and then
        /// fails is still reported as true.
        /// </summary>
        public static bool RunApplication(string application,
                                          string arguments)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(application, arguments);
                psi.WindowStyle = ProcessWindowStyle.Hidden;

                using Process process = new Process();
                process.StartInfo = psi;

                process.Start();
                process.WaitForExit();

                return true;
            }
            catch (Exception e)
            {
                EventLogger.LogIssue("Exception occurred running application: \n\r\"" + application + " " + arguments + "\"", e);
                return false;
            }

        }

        public static bool RunMergeRHtmlExe(string application,
                                            string targetDir,
                                            string guid,
                                            string action,
                                            string productName)
        {
            // The action is lower-cased, so "Install" and "INSTALL" are accepted. Any other
            // action, or a missing target directory, returns false without logging or running
            // anything. The arguments are: the quoted full target path, guid, action, two spaces,
            // then the quoted product name.
            const String INSTALL = "install";
            const String UNINSTALL = "uninstall";
            DirectoryInfo tDir = new DirectoryInfo(targetDir);
            // Set action to lower if it's not
            action = action.ToLower();

            if (tDir.Exists)
            {
                // Verify if supported action
                if (action.Equals(INSTALL) || action.Equals(UNINSTALL))
                {
                    // Execute MergeRHtml program
                    string argument = "\"" + tDir.FullName + "\" " + guid + " " + action + "  \"" + productName + "\"";
                    return RunApplication(application, argument);
                }
            }
            return false;
        }

        public static bool CallInstallUtilInstall(string windowsFolder,
                                                  string installDir,
                                                  string relativeAssemblyPath)
        {
            // windowsFolder is joined by concatenation, so it must end with a separator; the
            // framework folder in the path is fixed.
            string installUtilPath = windowsFolder + @"Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe";
            string assemblyPath = installDir + relativeAssemblyPath;

            return RunApplication(installUtilPath, "\"" + assemblyPath + "\"");
        }

        public static bool CallInstallUtilUninstall(string windowsFolder,
                                                    string installDir,
                                                    string relativeAssemblyPath)
        {
            string installUtilPath = windowsFolder + @"Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe";
            string assemblyPath = installDir + relativeAssemblyPath;

            // The /u switch makes InstallUtil run the uninstall methods of the installers in the
            // assembly.
            return RunApplication(installUtilPath, "/u \"" + assemblyPath + "\"");
        }

        public static bool CallRegasmRegister(string regAsmPath,
                                              string assemblyPath,
                                              bool codebase)
        {
            // The assembly path is always quoted, and " /codebase" follows it when codebase is
            // true, giving for example "C:\App\X.dll" /codebase.
            const string CODEBASE = " /codebase";
            string arguments = string.Empty;
            if (codebase)
            {
                arguments += CODEBASE;
            }

            try
            {
                return RunApplication(regAsmPath, "\"" + assemblyPath + "\"" + arguments);
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("Unable to register file\n'" + regAsmPath + " \"" + assemblyPath + "\"" + arguments + "'.", ex);
                return false;
            }
        }

        public static bool CallRegasmUnegister(string regAsmPath,
                                               string assemblyPath)
        {
            try
            {
                // The unregister switch goes after the quoted assembly path.
                return RunApplication(regAsmPath, "\"" + assemblyPath + "\" /unregister");
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("Unable to unregister file\n'" + regAsmPath + " \"" + assemblyPath + "\" /unregister" + "'.", ex);
                return false;
            }
        }

        public static bool CreateShortcutURL(string shortcutPath,
                                             string shortcutName,
                                             string url,
                                             string iconPath)
        {
            // Writes an INI-style Internet shortcut file named shortcutName.url into an existing
            // directory, overwriting any file of that name. An empty path, name or URL, or a
            // missing directory, raises an exception. The catch logs its message only and returns
            // false. iconPath is optional.
            try
            {
                if (string.IsNullOrEmpty(shortcutPath))
                {
                    throw new ArgumentNullException("Shortcut Path");
                }

                if (string.IsNullOrEmpty(shortcutName))
                {
                    throw new ArgumentNullException("Name");
                }

                if (string.IsNullOrEmpty(url))
                {
                    throw new ArgumentNullException("URL");
                }

                DirectoryInfo di = new DirectoryInfo(shortcutPath);

                if (di.Exists)
                {
                    using (StreamWriter writer = new StreamWriter(di.FullName + "\\" + shortcutName + ".url"))
                    {
                        writer.WriteLine("[InternetShortcut]");
                        writer.WriteLine("URL=" + url);

                        if (!string.IsNullOrEmpty(iconPath))
                        {
                            writer.WriteLine("IconFile=" + iconPath);
                        }

                        writer.Flush();
                    }

                }
                else
                {
                    throw new DirectoryNotFoundException(di.FullName);
                }
            }
            catch (Exception ex)
            {
                EventLogger.LogError(ex.Message);
                return false;
            }

            return true;
        }
        public static bool FileCopy(string srcDir,
                                    string srcFile,
                                    string destDir,
                                    string destFile)
        {
            try
            {
                DirectoryInfo srcDirInfo = new DirectoryInfo(srcDir);
                DirectoryInfo destDirInfo = new DirectoryInfo(destDir);

                // Path.Combine joins the parts, so a rooted srcFile or destFile replaces its
                // directory part.
                string src = Path.Combine(srcDir, srcFile);
                string dest = Path.Combine(destDir, destFile);

                FileInfo fi_src = new FileInfo(src);
                FileInfo fi_dest = new FileInfo(dest);

                // The destination directory, including any missing parents, is created before
                // copying.
                if (destDirInfo.Exists == false)
                {
                    destDirInfo.Create();
                }

                // The third parameter, true, represents whether or not we overwrite the destination file, if it exists.
                File.Copy(fi_src.FullName, fi_dest.FullName, true);

                return true;
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("BelbeZo.dll Exception - SystemCommands.FileCopy", ex);

                return false;
            }
        }
        public static bool FileDelete(string installDir,
                                      string file)
        {
            try
            {
                // File.Delete does not treat a missing file as an error, so this returns true in
                // that case. A missing directory or a locked or read-only file is logged and gives
                // false.
                File.Delete(Path.Combine(installDir, file));

                return true;
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("BelbeZo.dll Exception - SystemCommands.FileDelete", ex);
                return false;
            }
        }
        public static bool FileReplace(string srcDir,
                                       string srcFile,
                                       string destDir,
                                       string destFile)
        {
            string src = Path.Combine(srcDir, srcFile);
            string dest = Path.Combine(destDir, destFile);

            try
            {
                // The two-argument File.Move throws when dest already exists, so the existing
                // target stays in place and false is returned.
                File.Move(src, dest);

                return true;
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("BelbeZo.dll Exception - SystemCommands.FileReplace", ex);

                return false;
            }
        }

        public static bool DirectoryAddAuthenticatedUserPermissions(string directory)
        {
            // Grants Authenticated Users full control, inherited by subfolders and files.
            // InheritOnly makes the rule apply to those children but not to the directory's own
            // entry. A missing directory returns false without logging; an exception while reading
            // or writing the ACL is logged and also gives false.
            if (Directory.Exists(directory))
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(directory);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                    dInfo.SetAccessControl(dSecurity);

                    return true;
                }
                catch (Exception ex)
                {
                    EventLogger.LogIssue("BelbeZo.dll Exception - SystemCommands.DirectoryAddPermissions", ex);
                }
            }

            return false;
        }

        public static bool DirectoryCreate(string directory)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(directory);

                // An existing directory counts as success; Create also builds any missing parent
                // directories.
                if (!dInfo.Exists)
                {
                    dInfo.Create();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static bool DirectoryDelete(string directory)
        {
            try
            {
                // Read-only files make the recursive Directory.Delete throw, so the flag is
                // cleared on every file in the tree first; directories themselves are not changed.
                // Any failure, including a missing directory, returns false without logging.
                string[] files = Directory.GetFiles(directory, "*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    FileAttributes attributes = File.GetAttributes(file);
                    File.SetAttributes(file, attributes & ~FileAttributes.ReadOnly);
                }

                Directory.Delete(directory, true);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DirectoryMove(string srcDir,
                                         string destDir)
        {
            try
            {
                // Returns false when destDir already exists or when the move would cross volumes.
                Directory.Move(srcDir, destDir);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetDriveLetter(string dirPath)
        {
            // Returns the root of the full path, so C:\Program Files\App gives C:\. A relative
            // path is first resolved against the current directory, and a UNC path yields its
            // server and share.
            return new DirectoryInfo(dirPath).Root.FullName;
        }

        public static string StringReplace(string currentString,
                                           string oldSubString,
                                           string newSubString)
        {
            // Null or empty input gives an empty string. A null or empty oldSubString leaves the
            // input unchanged, since string.Replace rejects both. A null newSubString removes
            // every occurrence.
            if (string.IsNullOrEmpty(currentString))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(oldSubString))
            {
                return currentString;
            }

            return currentString.Replace(oldSubString, newSubString);
        }
    }
}
