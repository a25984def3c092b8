/*
 * Appends one fixed-layout line describing the installed product to a text file in the install
 * directory. UpdateINSTALLDFile logs its arguments, builds the line with generateINSTALLDString
 * and appends it. Any failure is logged with its exception chain and reported as false.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class MassHunter
    {
        public static bool UpdateINSTALLDFile(string installDir, string logfile, string productName, string productVersion, string productVersionSuffix)
        {
            const String STR_Method = "MassHunter.UpdateINSTALLDFile";
            try
            {
                EventLogger.LogInformation("Current function: 'generateINSTALLDString'\ninstalldir = " + installDir + "\nlogfile = " + logfile + "\nproductName = " + productName + "\nproductVersion = " + productVersion + "\nproductVersionSuffix = " + productVersionSuffix);
                String strLogEntry = MassHunter.generateINSTALLDString(productName, productVersion, productVersionSuffix);
                // installDir and logfile are joined by plain concatenation, so installDir must end
                // with a path separator; the file is created if it is missing.
                StreamWriter file = File.AppendText(installDir + logfile);
                file.WriteLine(strLogEntry);
                file.Close();
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("Error occurred in function '" + STR_Method + "'", ex);
                return false;
            }

            return true;
        }

        private static String generateINSTALLDString(String productName, String productVersion, String productVersionSuffix)
        {
            // The layout has three parts. First comes the short date with '/' replaced by '-',
            // padded with spaces to at least 16 characters. Next comes the product name, padded or
            // cut to exactly 38 characters, plus one space. Last comes the suffix, if any,
            // followed directly by the version with no separator. A 10-character date gets six
            // spaces, so the product name starts at column 17.
            int nProductNameSize = 38;

            try
            {
                string logDateTime = DateTime.Now.ToShortDateString().Replace('/', '-');
                // The do-while always adds at least one space, so a date of 16 or more characters
                // still gets one trailing space and pushes the later columns right.
                do
                {
                    logDateTime = logDateTime + " ";
                }
                while (logDateTime.Length < 16);

                while (productName.Length < nProductNameSize)
                {
                    productName = productName + " ";
                }
                logDateTime = logDateTime + productName.Substring(0, nProductNameSize) + " ";

                if (!string.IsNullOrEmpty(productVersionSuffix))
                {
                    logDateTime += productVersionSuffix;
                }

                logDateTime += productVersion;

                return logDateTime;
            }
            catch (Exception ex)
            {
                EventLogger.LogIssue("Error occurred in function 'MassHunter.generateINSTALLDString'\nProductName: " + productName + "\nProductVersion: " + productVersion + "\nProductVersionSuffix: " + productVersionSuffix, ex);
                // The caller still appends this empty string as an empty line and returns true.
                return string.Empty;
            }
        }
    }
}
