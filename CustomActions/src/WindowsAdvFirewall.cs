/*
 * Adds and deletes Windows Firewall rules by running netsh advfirewall commands through
 * SystemCommands.RunApplication, which waits for netsh to finish. A true result means netsh ran,
 * not that the rule change succeeded.
 */
using System;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class WindowsAdvFirewall
    {
        /// <summary>
        /// Points to netsh.exe in the system directory and is shared by both methods.
        /// </summary>
        private static string NETSH = System.Environment.SystemDirectory + @"\netsh.exe";

        public static bool AddRule(string name, string protocol, string direction, string localport, string profile, string action)
        {
            bool result = true;

            try
            {
                // Only the rule name is quoted, so the other values must not contain spaces; for
                // example protocol=TCP dir=in localport=80 profile=any action=allow.
                result = result && SystemCommands.RunApplication(NETSH, "advfirewall firewall add rule name=\"" + name + "\" protocol=" + protocol + " dir=" + direction + " localport=" + localport + " profile=" + profile + " action=" + action);
            }
            catch (Exception ex)
            {
                result = false;
                EventLogger.LogIssue("Error occurred in function 'WindowsAdvFirewall.AddRule'", ex);
            }

            return result;
        }

        public static bool DeleteRule(string name)
        {
            bool result = true;

            try
            {
                // The rule is matched by its name alone.
                result = result && SystemCommands.RunApplication(NETSH, "advfirewall firewall del rule name=\"" + name + "\"");
            }
            catch (Exception ex)
            {
                result = false;
                EventLogger.LogIssue("Error occurred in function 'WindowsAdvFirewall.DeleteRule'", ex);
            }

            return result;
        }
    }
}
