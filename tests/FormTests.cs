/*
 * Drives Form1 the way a user would, by reading its private fields through reflection, clicking
 * buttons with PerformClick and judging each step by the complianceMessage label text. The
 * constructor points the current directory at the repo root and installs a
 * WindowsFormsSynchronizationContext, so work that Run Test hands off comes back to the test
 * thread. RunTest then pumps messages until the label moves past the running text. The tests share
 * the current directory, that context and fixed ports, which is why parallel runs are turned off
 * for the assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomerSupport.Tests
{
    /// <summary>
    /// Form1 as the program opens it: its buttons clicked, its status label read.
    /// Run with stubs/ on PATH; the shipped settings find the stand-in platform from the repo root.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Run Test writes both reports into this folder, relative to the repo root.
        /// </summary>
        private const string Logs = "stubs/platform/Logs/";
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own form, which
        /// Dispose releases.
        /// </summary>
        private readonly Form1 form = new Form1();

        public FormTests()
        {
            // The runner starts in the test assembly's folder; the settings are relative to the repo root.
            Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // As Application.Run does, so that Run Test comes back to this thread after its checks.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The form must be shown: PerformClick does nothing on a hidden button, and the
            // Visible asserts read false for controls on a hidden form.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed Form1 field fails here with a
        /// NullReferenceException rather than with a clear message.
        /// </summary>
        private T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// The click handler runs synchronously, so the label already holds whatever text the
        /// handler set before returning.
        /// </summary>
        private string Click(string button)
        {
            Get<Button>(button).PerformClick();
            return Get<Label>("complianceMessage").Text;
        }

        // Run Test hands its checks to another thread; this pumps the window until it shows the result.
        private string RunTest()
        {
            var message = Click("runTestButton");
            // There is no timeout, so a run that never finishes hangs the test.
            while (message == "Running Test....")
            {
                // This delivers the continuations posted to the synchronization context, which is
                // what finally changes the label.
                Application.DoEvents();
                message = Get<Label>("complianceMessage").Text;
            }
            return message;
        }

        [Fact]
        public void StartLoadsTheTerms()
        {
            Assert.Contains("Client Services", Get<TextBox>("complianceText").Text);
        }

        [Fact]
        public void ReportButtonsAskForARunFirst()
        {
            Assert.Equal("Please Run Test", Click("reportSummaryButton"));
            Assert.Equal("Please Run Test", Click("viewDetailedButton"));
            Assert.Equal("Please Run Test", Click("sendReportButton"));
        }

        [Fact]
        public void RunTestWritesBothReports()
        {
            // File.Delete ignores a missing file, so stale reports are cleared without failing the
            // first run.
            File.Delete(Logs + "SupportUtility.html");
            File.Delete(Logs + "CustomerSupportUtility.html");

            // The click returns while the checks run, so the windows keep painting.
            Assert.Equal("Running Test....", Click("runTestButton"));
            Assert.False(Get<Button>("sendReportButton").Enabled);
            Assert.Equal("Run Test Complete Code 0", RunTest());

            // The summary holds a line for each Servers entry, including the closed port 8081.
            Assert.Contains("Connection to 127.0.0.1:8081", File.ReadAllText(Logs + "SupportUtility.html"));
            var detailed = File.ReadAllText(Logs + "CustomerSupportUtility.html");
            Assert.Contains("Detailed Report For Customer: TEST", detailed);
            Assert.Contains("Platform added to Windows firewall: Yes", detailed);
            // The version is the file version of ORPlat.exe, as read by Worker.GetFilePath.
            Assert.Contains("Active Platform Version: 9.5.1.22", detailed);
            Assert.Contains("End Of Detailed Report", detailed);
            // After a successful run, the report buttons clear the label instead of asking for a
            // run.
            Assert.Equal("", Click("reportSummaryButton"));
            Assert.Equal("", Click("viewDetailedButton"));
        }

        [Fact]
        public void RunTestFailsWithCodeOneWithoutALogsFolder()
        {
            var home = Environment.CurrentDirectory;
            // A unique folder name keeps this test clear of leftovers from earlier runs.
            var platform = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Directory.CreateDirectory(Path.Combine(platform.FullName, "stubs/platform/Program"));
            // Only ORPlat.exe is copied, so the settings and the version still resolve but there
            // is no Logs folder, and the run ends with code 1.
            File.Copy("stubs/platform/Program/ORPlat.exe", Path.Combine(platform.FullName, "stubs/platform/Program/ORPlat.exe"));
            try
            {
                Environment.CurrentDirectory = platform.FullName;
                Assert.Equal("Run Test Failed 1", RunTest());
                // A failed run does not count as a run, so sending is still refused.
                Assert.Equal("Please Run Test", Click("sendReportButton"));
            }
            finally
            {
                // The current directory is restored, because the other tests find the settings and
                // the platform from the repo root.
                Environment.CurrentDirectory = home;
                platform.Delete(true);
            }
        }

        [Fact]
        public void AcceptMailsTheReportToClientServices()
        {
            // Sending needs a completed run first; its result is checked elsewhere.
            RunTest();
            Assert.Equal("Please Enter Account Information", Click("sendReportButton"));
            Get<TextBox>("AcctInfoBox").Text = "1001";

            // aiosmtpd prints each message it receives to stdout, and -u keeps that output
            // unbuffered. This lets the headers be read once the server has been killed.
            var mailServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:25")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                // The click must wait until the server accepts connections, or the send would race
                // its startup.
                WaitForPort(25);
                Assert.StartsWith("Report Sent to Client Services at: ", Click("acceptButton"));
            }
            finally
            {
                mailServer.Kill();
            }
            // The output stream ends when the process exits, so ReadToEnd returns everything
            // captured before the kill.
            var received = mailServer.StandardOutput.ReadToEnd();
            Assert.Contains("To: clientservices@localhost", received);
            // The subject starts with the account number typed into AcctInfoBox.
            Assert.Contains("Subject: 1001_CustomerSupport_", received);
            Assert.False(Get<TextBox>("complianceText").Visible);
        }

        [Fact]
        public void AcceptWithoutAMailServerReportsTheFailure()
        {
            // No mail server runs in this test, so the send at the accept click fails.
            RunTest();
            Click("sendReportButton");
            Get<TextBox>("AcctInfoBox").Text = "1002";

            Assert.StartsWith("Report Failed at: ", Click("acceptButton"));
        }

        [Fact]
        public void RejectClosesTheTerms()
        {
            RunTest();
            Click("sendReportButton");
            Assert.True(Get<TextBox>("complianceText").Visible);

            Assert.StartsWith("Send report rejected at: ", Click("rejectButton"));
            Assert.False(Get<TextBox>("complianceText").Visible);
        }

        /// <summary>
        /// Makes 101 attempts with 100 ms pauses; when tries reaches 100 the filter no longer
        /// matches, so the SocketException escapes and fails the test.
        /// </summary>
        private static void WaitForPort(int port)
        {
            for (var tries = 0; ; tries++)
            {
                try
                {
                    // A successful connect proves the port is listening, and the client is closed
                    // at once.
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
