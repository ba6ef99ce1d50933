/*
 * Checks whether the current Windows user is in the Administrators role, and replaces an inbound
 * firewall allow rule for Program\ORPlat.exe under PlatformPath by running netsh twice: once to
 * delete and once to add. PlatformPath must already end in a path separator, because the exe path
 * is built by plain concatenation. Both methods log any exception and return false.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Xml.Xsl;
using Microsoft.Win32;
using log4net;
using log4net.Appender;
using System.ServiceProcess;

namespace CustomerSupport
{
    public class PlatformInfo
    {
        private static readonly log4net.ILog log =
                                    log4net.LogManager.GetLogger(
                                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string PlatformPath { get; set; }
        public static string CustomerID { get; set; }
        public static string PlatformVersionL { get; set; }
        public static string PlatformVersionS { get; set; }
        public static bool HasRun { get; set; }

        /// <summary>
        /// Any failure while reading the identity is logged and treated as not being an
        /// administrator.
        /// </summary>
        public static bool IsAdmin()
        {
            try
            {
                System.Security.Principal.WindowsIdentity user = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(user);
                return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            catch (Exception e)
            {
                log.Info("Info logging" + e.Message);
                return false;
            }
        }

        public static bool AddedWindowsFirewall()
        {
            try
            {
                string ORPlatExePath = PlatformPath + "Program\\ORPlat.exe";
                // A quote inside the path would end the quoted program argument early in the netsh
                // command line, so such paths are refused.
                if (ORPlatExePath.Contains("\""))
                {
                    return false;
                }
                // The matching rule is deleted first, so running this again leaves one rule rather
                // than duplicates. The delete's output is read but never inspected.
                string netshCommandDelete = "advfirewall firewall delete rule name=\"TradeStation 9.5\" program=\"" + ORPlatExePath + "\"";
                ProcessStartInfo processInfoDelete = new ProcessStartInfo("netsh", netshCommandDelete);
                processInfoDelete.RedirectStandardOutput = true;
                processInfoDelete.UseShellExecute = false;
                processInfoDelete.CreateNoWindow = true;
                Process processDelete = Process.Start(processInfoDelete);
                // Output is read to the end before WaitForExit; waiting first could block forever
                // once the redirected pipe's buffer fills.
                string outputDelete = processDelete.StandardOutput.ReadToEnd();
                processDelete.WaitForExit();
                processDelete.Dispose();

                string netshCommand = "advfirewall firewall add rule name=\"TradeStation 9.5\" dir=in action=allow program=\"" + ORPlatExePath + "\" enable=yes";
                ProcessStartInfo processInfo = new ProcessStartInfo("netsh", netshCommand);
                processInfo.RedirectStandardOutput = true;
                processInfo.UseShellExecute = false;
                processInfo.CreateNoWindow = true;
                Process process = Process.Start(processInfo);
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Dispose();
                char[] delimiterChars = { '\n' };
                string[] lines = output.Split(delimiterChars);

                // Lines are split on '\n' only, so each keeps its trailing '\r'. Success is
                // reported only when some line is exactly "Ok.\r"; any other output returns false.
                foreach (string line in lines)
                {
                    if (line == "Ok.\r")
                        {return true;}
                }
                return false;
            }
            catch (Exception e)
            {
                log.Info("Info logging" + e.Message);
                return false;
            }

        }
    }

}
