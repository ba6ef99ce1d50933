using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.Win32;
using log4net;

namespace CustomerSupport
{
    /// <summary>
    /// The checks behind both reports. Each gives one line per finding; the web and connection
    /// checks put PASS or FAIL in every line, since Reporting colours a line by "PASS".
    /// </summary>
    internal static class Worker
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// Sets the platform path, customer and version from the settings. It catches nothing, so a
        /// missing setting or program reaches RUN's outer catch.
        /// </summary>
        public static void GetFilePath()
        {
            PlatformInfo.PlatformPath = Setting("PlatformPath");
            PlatformInfo.CustomerID = Setting("CustomerID");
            var version = FileVersionInfo.GetVersionInfo(PlatformInfo.PlatformPath + @"Program\ORPlat.exe");
            PlatformInfo.PlatformVersionL = version.FileVersion;
            PlatformInfo.PlatformVersionS = version.FileMajorPart + "." + version.FileMinorPart;
        }

        /// <summary>
        /// Summary port check: PASS or FAIL for each host:port of the Servers setting.
        /// </summary>
        public static List<string> NetSh()
        {
            return CheckPorts(false);
        }

        /// <summary>
        /// Detailed port check: as NetSh, with the time taken or the reason for a failure.
        /// </summary>
        public static List<string> NetShVerbose()
        {
            return CheckPorts(true);
        }

        public static List<string> CheckCommonWebsites()
        {
            return CheckWeb("CommonWebsites");
        }

        public static List<string> CheckFarmWeb()
        {
            return CheckWeb("FarmWeb");
        }

        public static List<string> CheckWowFarmWeb()
        {
            return CheckWeb("WowFarmWeb");
        }

        /// <summary>
        /// Each error line of the platform's ClientNet.log as FAIL, or one PASS line when there is
        /// none; a missing log gives one FAIL line.
        /// </summary>
        public static List<string> CheckClientNetLog()
        {
            return Lines("ClientNet log", () =>
            {
                var errors = File.ReadAllLines(PlatformInfo.PlatformPath + @"Logs\ClientNet.log")
                    .Where(line => line.IndexOf("error", StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(line => "FAIL: " + line)
                    .ToList();
                return errors.Any() ? errors : new List<string> { "PASS: no errors in ClientNet.log" };
            });
        }

        public static List<string> GetOsInfo()
        {
            return Lines("Operating system", () => new[]
            {
                "OS Version: " + Environment.OSVersion,
                "64-bit OS: " + (Environment.Is64BitOperatingSystem ? "Yes" : "No"),
                "Machine Name: " + Environment.MachineName,
                "Processor Count: " + Environment.ProcessorCount,
                "CLR Version: " + Environment.Version
            });
        }

        /// <summary>
        /// The system proxy that the web checks' addresses go through, or that there is none.
        /// </summary>
        public static List<string> GetProxy()
        {
            return Lines("System proxy", () =>
            {
                var proxy = WebRequest.GetSystemWebProxy();
                return new[] { "CommonWebsites", "FarmWeb", "WowFarmWeb" }.SelectMany(List).Distinct()
                    .Select(address => new Uri(address))
                    .Select(uri => "Proxy for " + uri + ": " + (proxy.IsBypassed(uri) ? "none" : proxy.GetProxy(uri).ToString()));
            });
        }

        public static List<string> GetAntiVirus()
        {
            return Lines("Anti-virus products", () =>
                Query(@"root\SecurityCenter2", "SELECT displayName FROM AntiVirusProduct")
                    .Select(product => "Anti-Virus: " + product["displayName"]));
        }

        public static List<string> IpConfig()
        {
            return Lines("Network interfaces", () => NetworkInterface.GetAllNetworkInterfaces()
                .Select(adapter => adapter.Name + " (" + adapter.NetworkInterfaceType + "): " + adapter.OperationalStatus + ", " +
                                   string.Join(", ", adapter.GetIPProperties().UnicastAddresses.Select(address => address.Address))));
        }

        public static List<string> GetWindowsUpdate()
        {
            return Lines("Windows updates", () =>
                Query(@"root\cimv2", "SELECT HotFixID, Description, InstalledOn FROM Win32_QuickFixEngineering")
                    .Select(update => update["HotFixID"] + " " + update["Description"] + " installed " + update["InstalledOn"]));
        }

        public static List<string> GetApplications()
        {
            return Lines("Installed applications", () =>
            {
                using (var uninstall = Registry.LocalMachine.OpenSubKey(UninstallKey)
                                       ?? throw new InvalidOperationException("the registry has no " + UninstallKey + " key"))
                {
                    return uninstall.GetSubKeyNames()
                        .Select(name => uninstall.OpenSubKey(name))
                        .Where(application => application?.GetValue("DisplayName") != null)
                        .Select(application => application.GetValue("DisplayName") + " " + application.GetValue("DisplayVersion"))
                        .ToList();
                }
            });
        }

        public static List<string> GetProcesses()
        {
            return Lines("Processes", () => Process.GetProcesses().Select(process => process.ProcessName + " (Id " + process.Id + ")"));
        }

        public static List<string> GetServices()
        {
            return Lines("Services", () => ServiceController.GetServices().Select(service => service.DisplayName + ": " + service.Status));
        }

        /// <summary>
        /// A TCP connection to each host:port of the Servers setting.
        /// </summary>
        private static List<string> CheckPorts(bool verbose)
        {
            return Lines("Port connections", () => List("Servers").Select(server =>
            {
                var timer = Stopwatch.StartNew();
                try
                {
                    var hostPort = server.Split(':');
                    using (var client = new TcpClient())
                    {
                        if (!client.ConnectAsync(hostPort[0], int.Parse(hostPort[1])).Wait(10000))
                            throw new System.TimeoutException("No answer in 10 seconds");
                    }
                    return "Connection to " + server + ": PASS" + (verbose ? " in " + timer.ElapsedMilliseconds + " ms" : "");
                }
                catch (Exception e)
                {
                    return "Connection to " + server + ": FAIL" + (verbose ? ", " + e.GetBaseException().Message : "");
                }
            }));
        }

        /// <summary>
        /// An HTTP request to each address of the setting: PASS when it answers, FAIL with the reason.
        /// </summary>
        private static List<string> CheckWeb(string setting)
        {
            return Lines(setting, () => List(setting).Select(address =>
            {
                try
                {
                    var request = WebRequest.Create(address);
                    request.Timeout = 10000;
                    HttpWebResponse response;
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException e) when (e.Response is HttpWebResponse answer)
                    {
                        // An error status is still an answer: the address is reachable.
                        response = answer;
                    }
                    using (response)
                    {
                        return address + ": PASS, answered " + (int)response.StatusCode + " " + response.StatusDescription;
                    }
                }
                catch (Exception e)
                {
                    return address + ": FAIL, " + e.Message;
                }
            }));
        }

        private static IEnumerable<ManagementBaseObject> Query(string scope, string query)
        {
            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                return searcher.Get().Cast<ManagementBaseObject>().ToList();
            }
        }

        /// <summary>
        /// Runs a check; when its source cannot be read, logs it and gives one line with the reason.
        /// </summary>
        private static List<string> Lines(string source, Func<IEnumerable<string>> check)
        {
            try
            {
                return check().ToList();
            }
            catch (Exception e)
            {
                log.Info("Info logging" + e.Message);
                return new List<string> { source + ": FAIL, could not be read: " + e.Message };
            }
        }

        /// <summary>
        /// The comma-separated entries of a setting.
        /// </summary>
        private static IEnumerable<string> List(string setting)
        {
            return Setting(setting).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(entry => entry.Trim());
        }

        private static string Setting(string name)
        {
            return ConfigurationManager.AppSettings[name]
                   ?? throw new ConfigurationErrorsException("The " + name + " setting is missing");
        }
    }
}
