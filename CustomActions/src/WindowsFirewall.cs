/*
 * Reserves and releases HTTP.sys URL namespaces for a run of consecutive ports by running one
 * netsh http urlacl command per port.
 */
using System;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class WindowsFirewall
    {
        private static string NETSH = System.Environment.SystemDirectory + @"\netsh.exe";

        public static bool AddUrlAcl(int startPort, int portCount, string url, string sddl)
        {
            bool result = true;

            try
            {
                for (int i = 0; i != portCount; i++)
                {
                    result = result && SystemCommands.RunApplication(NETSH, "http add urlacl url=http://+:" + (startPort + i).ToString() + "/" + url + " sddl=" + sddl);
                }
            }
            catch (Exception ex)
            {
                result = false;
                EventLogger.LogIssue("Error occurred in function 'WindowsFirewall.AddUrlAcl'", ex);
            }

            return result;
        }

        public static bool DeleteUrlAcl(int startPort, int portCount, string url)
        {
            bool result = true;

            try
            {
                // This releases the same range AddUrlAcl reserved when given matching startPort,
                // portCount and url. portCount must not be negative, since the loop runs until i
                // equals it.
                for (int i = 0; i != portCount; i++)
                {
                    result = result && SystemCommands.RunApplication(NETSH, "http delete urlacl url=http://+:" + (startPort + i).ToString() + "/" + url);
                }
            }
            catch (Exception ex)
            {
                result = false;
                EventLogger.LogIssue("Exception occurred in function 'WindowsFirewall.DeleteUrlAcl'", ex);
            }

            return result;
        }
    }
}
