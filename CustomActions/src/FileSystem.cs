/*
 * Compares the version strings of files on disk with expected versions and splits version strings
 * into numeric parts, using System.Version for parsing. The two public comparers read the file's
 * FileVersion resource and pass it, with the supplied string, to VersionCompare. Parse and I/O
 * failures are logged through EventLogger and collapse to 0, which callers cannot tell apart from
 * equal versions.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class FileSystem
    {
        /// <summary>
        /// Loads the assembly into the current process to find its location, then reads the Win32
        /// file version of that file, not its assembly version. A negative result means the file's
        /// version is lower than newAssemblyVersion.
        /// </summary>
        public static int AssemblyVersionOlder(string fileToTest, string newAssemblyVersion)
        {
            try
            {
                return VersionCompare(FileVersionInfo.GetVersionInfo(Assembly.LoadFile(fileToTest).Location).FileVersion, newAssemblyVersion);
            }
            catch (Exception e)
            {
                EventLogger.LogError(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Drops the first character and parses the rest as a decimal Int32, so "#300" gives 300.
        /// No exceptions are caught: an empty string, a non-numeric remainder or an out-of-range
        /// number throws to the caller.
        /// </summary>
        public static int DWordToInt(string dWord)
        {
            dWord = dWord.Substring(1);
            return Convert.ToInt32(dWord);
        }

        /// <summary>
        /// Does the same comparison as AssemblyVersionOlder but reads the version resource without
        /// loading the file. A missing file, or a file with no version resource, ends in a logged
        /// error and 0.
        /// </summary>
        public static int FileVersionOlder(string fileToTest, string newFileVersion)
        {
            try
            {
                return VersionCompare(FileVersionInfo.GetVersionInfo(fileToTest).FileVersion, newFileVersion);
            }
            catch (Exception e)
            {
                EventLogger.LogError(e.Message);
                return 0;
            }
        }

        public static int GetVersionMajor(string version)
        {
            return GetVersionSegment(version, 1);
        }

        public static int GetVersionMinor(string version)
        {
            return GetVersionSegment(version, 2);
        }

        public static int GetVersionBuild(string version)
        {
            return GetVersionSegment(version, 3);
        }

        public static int GetVersionRevision(string version)
        {
            return GetVersionSegment(version, 4);
        }

        /// <summary>
        /// Parses two to four dot-separated numbers and returns component 1 through 4.
        /// System.Version reports absent components as -1, so "5.1" yields Build -1. Unparseable
        /// input or an unknown position yields 0 without logging.
        /// </summary>
        private static int GetVersionSegment(string version, int position)
        {
            try
            {
                Version v = new Version(version);

                switch (position)
                {
                    case 1:
                        return v.Major;
                    case 2:
                        return v.Minor;
                    case 3:
                        return v.Build;
                    case 4:
                        return v.Revision;
                    default:
                        return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <returns>-1 If version1 is lower, 1 if version 2 is lower, 0 if equal</returns>
        private static int VersionCompare(string version1, string version2)
        {
            // Returns the result of Version.CompareTo, negative when version1 is lower. A version
            // with fewer parts compares lower, so "2.0" is below "2.0.0", because its Build is -1
            // against 0.
            try
            {
                Version fv1 = new Version(version1);
                Version fv2 = new Version(version2);

                return fv1.CompareTo(fv2);
            }
            catch (Exception e)
            {
                EventLogger.LogError(e.Message);
                return 0;
            }
        }

    }
}
