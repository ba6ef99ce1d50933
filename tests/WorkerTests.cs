/*
 * Calls Worker's checks directly, using the shipped settings from the repo root. Local listeners
 * on 8080 make one entry pass, while 8081 is left closed so another fails. The ClientNet log test
 * sets the static PlatformPath itself and then swaps in a temporary folder to reach the
 * missing-log and no-error cases.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace CustomerSupport.Tests
{
    /// <summary>
    /// The checks with the shipped settings: port 8080 is given a listener here, 8081 stays closed.
    /// </summary>
    public class WorkerTests
    {
        public WorkerTests()
        {
            Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        }

        [Fact]
        public void GetFilePathReadsTheSettingsAndTheProgramVersion()
        {
            Worker.GetFilePath();

            // The path keeps its trailing backslash, because GetFilePath appends
            // Program\ORPlat.exe to it directly.
            Assert.Equal(@"stubs\platform\", PlatformInfo.PlatformPath);
            Assert.Equal("TEST", PlatformInfo.CustomerID);
            Assert.Equal("9.5.1.22", PlatformInfo.PlatformVersionL);
            Assert.Equal("9.5", PlatformInfo.PlatformVersionS);
        }

        [Fact]
        public void ConnectionChecksPassForAListenerAndFailForAClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 8080);
            listener.Start();
            try
            {
                // The lines follow the order of the Servers setting.
                Assert.Equal(new[] { "Connection to 127.0.0.1:8080: PASS", "Connection to 127.0.0.1:8081: FAIL" }, Worker.NetSh());
                var verbose = Worker.NetShVerbose();
                Assert.Matches(@"^Connection to 127\.0\.0\.1:8080: PASS in \d+ ms$", verbose[0]);
                // \w insists that a failure reason follows the comma.
                Assert.Matches(@"^Connection to 127\.0\.0\.1:8081: FAIL, \w", verbose[1]);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void WebChecksPassWhenTheAddressAnswersAndFailForAClosedPort()
        {
            var server = new HttpListener();
            // Both CommonWebsites and FarmWeb point at this listener, and WowFarmWeb points at the
            // closed 8081.
            server.Prefixes.Add("http://127.0.0.1:8080/");
            server.Start();
            Task.Run(() =>
            {
                // The first request gets 200 and the second 404, so the calls below must keep
                // their order. The 404 still passes because CheckWeb counts an error status as an
                // answer.
                foreach (var status in new[] { 200, 404 })
                {
                    var request = server.GetContext();
                    request.Response.StatusCode = status;
                    request.Response.Close();
                }
            });
            try
            {
                Assert.Equal(new[] { "http://127.0.0.1:8080/: PASS, answered 200 OK" }, Worker.CheckCommonWebsites());
                Assert.Equal(new[] { "http://127.0.0.1:8080/: PASS, answered 404 Not Found" }, Worker.CheckFarmWeb());
                Assert.StartsWith("http://127.0.0.1:8081/: FAIL, ", Assert.Single(Worker.CheckWowFarmWeb()));
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void ClientNetLogGivesEachErrorOrOnePassAndFailsWithoutALog()
        {
            // The shipped log holds exactly one line containing "error".
            PlatformInfo.PlatformPath = @"stubs\platform\";
            Assert.Equal(new[] { "FAIL: 2026-12-01 09:41:17 ERROR Lost connection to order server: connection timed out" },
                Worker.CheckClientNetLog());

            var platform = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            try
            {
                // The empty folder has no Logs, so the read throws and Lines gives its single FAIL
                // line labelled "ClientNet log".
                PlatformInfo.PlatformPath = platform.FullName + "/";
                Assert.StartsWith("ClientNet log: FAIL, ", Assert.Single(Worker.CheckClientNetLog()));

                platform.CreateSubdirectory("Logs");
                // An INFO-only log has no line containing "error" in any case, which gives the
                // single PASS line.
                File.WriteAllText(Path.Combine(platform.FullName, "Logs/ClientNet.log"), "2026-12-01 09:30:01 INFO  ClientNet started\n");
                Assert.Equal(new[] { "PASS: no errors in ClientNet.log" }, Worker.CheckClientNetLog());
            }
            finally
            {
                platform.Delete(true);
            }
        }
    }
}
