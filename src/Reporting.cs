/*
 * Builds HTML reports from the support checks and emails the detailed one. ToHTMLFile writes a
 * short page from result strings it is given. ToHTMLFileVerbose calls each Worker check in a fixed
 * order, writes each check's lines under its own heading, and moves the form's progress through
 * ShowStep between checks. SendReport reads the detailed file that ToHTMLFileVerbose left in the
 * Logs folder, so it must run after a successful verbose pass. All three catch their own
 * exceptions, log them, and report failure through the return value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using log4net;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace CustomerSupport
{
    internal class Reporting
    {
        /// <summary>
        /// Inside this static initializer the current method is the type initializer, so
        /// DeclaringType is Reporting and log messages carry this class's name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Writes all the connection test results to an HTML file and saves it to the Logs
        /// folder in the platform directory.
        /// </summary>
        /// <param name="result">List of test results.</param>
        public static bool ToHTMLFile(List<string> result)
        {
            try
            {
                // "hh" with "tt" gives a 12-hour clock with an AM/PM marker, so 14:05:09 renders
                // as 02:05:09 PM; the colons are fine here because the stamp is only shown in the
                // page, unlike the file-name stamp in SendReport.
                var testRunTime = DateTime.Now.ToString("yyyy-MM-dd-hh:mm:ss tt");

                // PlatformPath is joined by plain concatenation, so it must end with a backslash;
                // the Logs folder must already exist, otherwise CreateText throws, the catch logs
                // it and the method returns false.
                var fileNameHTML = PlatformInfo.PlatformPath +
                                   @"Logs\SupportUtility.html";
                // CreateText overwrites an existing report; it never appends to it.
                var myFileStreamHTML = File.CreateText(fileNameHTML);
                // The using block disposes the writer even when a write throws, which flushes and
                // closes the file; the page may then hold only the part written so far.
                using (myFileStreamHTML)
                {
                    myFileStreamHTML.WriteLine("<html><head><title>Support Utility Connection Report</title>");
                    myFileStreamHTML.WriteLine("<style>");
                    myFileStreamHTML.WriteLine(".pass { color: green; }");
                    myFileStreamHTML.WriteLine(".fail { color: red; }");
                    myFileStreamHTML.WriteLine("</style>");
                    myFileStreamHTML.WriteLine("</head>");
                    myFileStreamHTML.WriteLine("<body style=font-family: Calibri, sans-serif; font-size: small>");
                    myFileStreamHTML.WriteLine("<a name=\"version-1.0\" />");
                    myFileStreamHTML.WriteLine("<h3>Support Utility</h3>");
                    myFileStreamHTML.WriteLine("<li>Test run time: {0}</li>",testRunTime );

                    myFileStreamHTML.WriteLine("<ul>");
                    // Entries keep the order of the list; an empty list yields an empty ul, while
                    // a null list or a null entry throws here and ends in the catch with false.
                    foreach (var info in result)
                    {
                        // The class comes from a case-insensitive search for PASS: "Port 443
                        // Passed" upper-cases to contain PASS and gets class pass (green), while
                        // "Timeout" gets fail (red), as does any neutral line without that text.
                        myFileStreamHTML.WriteLine("<li class='value {0}'>{1}</li>",
                            info.ToUpper().Contains("PASS") ? "pass" : "fail",
                            info);
                    }
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("</body>");
                    myFileStreamHTML.WriteLine("</html>");
                }

                return true;
            }
            catch (Exception e)
            {
                // The failure is logged at Info level and reduced to false, so the caller never
                // sees the exception.
                log.Info("Info logging" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the detailed report and drives the form's status text and progress bar while each
        /// Worker check runs. It runs off the form's thread, so the form is set through Invoke.
        /// </summary>
        public static bool ToHTMLFileVerbose(Form2 form)
        {
            try
            {
                var testRunTime = DateTime.Now.ToString("yyyy-MM-dd-hh:mm:ss tt");

                var fileNameHTML = PlatformInfo.PlatformPath + @"Logs\CustomerSupportUtility.html";
                // Same folder rule as ToHTMLFile, but a different name from the short report;
                // SendReport copies from this exact path, so the two must change together.
                var myFileStreamHTML = File.CreateText(fileNameHTML);

                using (myFileStreamHTML)
                {
                    myFileStreamHTML.WriteLine("<html><head><title>Support Utility Connection Report</title>");
                    myFileStreamHTML.WriteLine("</head>");
                    myFileStreamHTML.WriteLine("<style>");
                    myFileStreamHTML.WriteLine(".pass { color: green; }");
                    myFileStreamHTML.WriteLine(".fail { color: red; }");
                    myFileStreamHTML.WriteLine("</style>");
                    myFileStreamHTML.WriteLine("<body style=\"font-family: Arial; font-size: small\">");
                    myFileStreamHTML.WriteLine("<a name=\"version-1.0\" />");
                    myFileStreamHTML.WriteLine("<h3 style = \"color:#555555\" style=font-family: Arial; > Support Utility Detailed Report For Customer: {0}</h3>", PlatformInfo.CustomerID);
                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" style=font-family: Arial; >System Report</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    myFileStreamHTML.WriteLine("<li>Test run time: {0}</li>", testRunTime);
                    // These PlatformInfo calls run while the header is written, before the first
                    // ShowStep, so the form shows no step for them.
                    myFileStreamHTML.WriteLine("<li>Has Administrator Rights: {0}</li>", (PlatformInfo.IsAdmin() ? "Yes" : "No"));
                    myFileStreamHTML.WriteLine("<li>Platform added to Windows firewall: {0}</li>", (PlatformInfo.AddedWindowsFirewall() ? "Yes" : "No"));
                    myFileStreamHTML.WriteLine("<li>Active Platform Version: {0}</li>", PlatformInfo.PlatformVersionL);
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" >Operating System Information</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    // Each ShowStep runs before its check so the text is visible while the check
                    // blocks; the values rise from 27 to 90, must lie within the bar's Minimum and
                    // Maximum or setting Value throws, and this method never sets the bar above
                    // 90.
                    ShowStep(form, 27,
                        "Getting Operating System Information. This may take a few minutes please be patient.");
                    // Worker results go straight into the file; if a check throws, the using block
                    // closes the file with the sections written so far and the method returns
                    // false.
                    foreach (var info in Worker.GetOsInfo())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    ShowStep(form, 35,
                        "Checking System Proxy. This may take a few minutes please be patient.");
                    foreach (var info in Worker.GetProxy())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    ShowStep(form, 43,
                        "Checking Anti-Virus Software. This may take a few minutes please be patient.");
                    foreach (var info in Worker.GetAntiVirus())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    myFileStreamHTML.WriteLine("</ul>");
                    
                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" >Common Website Connections</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    // The same testRunTime is reused, so both time lines match and show when the
                    // method started, not when this section ran.
                    myFileStreamHTML.WriteLine("<li> Test run time: {0} </li>", testRunTime);
                    ShowStep(form, 48,
                        "Checking Common Website Connections. This may take a few minutes please be patient.");
                    foreach (var info in Worker.CheckCommonWebsites())
                    {
                        myFileStreamHTML.WriteLine("<li class='value {0}'>{1}</li>",
                            info.ToUpper().Contains("PASS") ? "pass" : "fail",
                            info);
                    }

                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" >Quadaro Web Connections</h4>");
                    ShowStep(form, 53,
                        "Checking For QuadaRo Servers. This may take a few minutes please be patient.");
                    myFileStreamHTML.WriteLine("<ul>");
                    foreach (var info in Worker.CheckFarmWeb())
                    {
                        myFileStreamHTML.WriteLine("<li class='value {0}'>{1}</li>",
                            info.ToUpper().Contains("PASS") ? "pass" : "fail",
                            info);
                    }

                    // Both web checks share one step and one list, so their results appear under a
                    // single heading.
                    foreach (var info in Worker.CheckWowFarmWeb())
                    {
                        myFileStreamHTML.WriteLine("<li class='value {0}'>{1}</li>",
                            info.ToUpper().Contains("PASS") ? "pass" : "fail",
                            info);
                    }
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" >Quadaro Port Connections</h4>");
                    ShowStep(form, 58,
                        "Checking Quadaro Connections. This may take a few minutes please be patient.");
                    myFileStreamHTML.WriteLine("<ul>");
                    foreach (var info in Worker.NetShVerbose())
                    {
                        myFileStreamHTML.WriteLine("<li class='value {0}'>{1}</li>",
                            info.ToUpper().Contains("PASS") ? "pass" : "fail",
                            info);
                    }
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" >ClientNet Log Info</h4>");
                    ShowStep(form, 65,
                        "Checking Client Net Log. This may take a few minutes please be patient.");
                    myFileStreamHTML.WriteLine("<ul>");
                    foreach (var info in Worker.CheckClientNetLog())
                    {
                        myFileStreamHTML.WriteLine("<li class='value {0}'>{1}</li>",
                            info.ToUpper().Contains("PASS") ? "pass" : "fail",
                            info);
                    }
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" >IP Config Info</h4>");
                    ShowStep(form, 73,
                        "Checking IP Configuration. This may take a few minutes please be patient.");
                    myFileStreamHTML.WriteLine("<ul>");
                    foreach (var info in Worker.IpConfig())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    // An empty WriteLine only adds a blank line to the source, which the browser
                    // ignores.
                    myFileStreamHTML.WriteLine("");
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" > Windows Update Report</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    ShowStep(form, 78,
                        "Checking Windows Update. This may take a few minutes please be patient.");
                    foreach (var info in Worker.GetWindowsUpdate())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    myFileStreamHTML.WriteLine("");
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" > Installed Applications Report</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    ShowStep(form, 81,
                        "Checking Installed Applications. This may take a few minutes please be patient.");
                    foreach (var info in Worker.GetApplications())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    myFileStreamHTML.WriteLine("");
                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" > Processes Report</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    ShowStep(form, 85,
                        "Checking Active Processes. This may take a few minutes please be patient.");
                    foreach (var info in Worker.GetProcesses())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h4 style = \"color:#448ff8\" > Services Report</h4>");
                    myFileStreamHTML.WriteLine("<ul>");
                    ShowStep(form, 90,
                        "Checking Active Services. This may take a few minutes please be patient.");
                    foreach (var info in Worker.GetServices())
                    {
                        myFileStreamHTML.WriteLine("<li> {0} </li>", info);
                    }

                    myFileStreamHTML.WriteLine("</ul>");

                    myFileStreamHTML.WriteLine("<h3>End Of Detailed Report</h3>");
                    myFileStreamHTML.WriteLine("</body>");
                    myFileStreamHTML.WriteLine("</html>");
               
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a check throwing or ShowStep failing on a closed form,
                // ends here as false.
                log.Warn("Warn logging" + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Sets the form's status text and progress bar from the thread that runs the checks.
        /// </summary>
        private static void ShowStep(Form2 form, int progress, string status)
        {
            // Invoke runs the delegate on the form's UI thread and blocks until it finishes, so
            // the status and bar are updated before the next check starts; it throws if the form's
            // handle is not created or the form is disposed.
            form.Invoke((MethodInvoker)delegate
            {
                form.statusTextBox.Text = status;
                form.progressBar1.Value = progress;
            });
        }

        /// <summary>
        /// This routine will send an email.
        /// </summary>
        public static int SendReport(string CustomerID)
        {
            try
            {
                // The file-name stamp uses hyphens and an underscore because Windows file names
                // cannot contain colons; 14:05:09 in the afternoon gives 02-05-09-PM.
                var testRunTime = DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss-tt");
                var message1 = new MailMessage();

                // smtpServer2 is tried first and smtpServer only as the fallback; a missing
                // setting comes back null, and a null sender makes MailAddress throw, which ends
                // in the outer catch with 0.
                var smtpServer = ConfigurationManager.AppSettings[@"smtpServer2"];
                var @from = ConfigurationManager.AppSettings[@"ClientServiceFromMail"];
                var to = ConfigurationManager.AppSettings[@"ClientServiceToMail"];

                message1.From = new MailAddress(@from);
                message1.To.Add(to);

                var attachmentFileName = CustomerID + "_CustomerSupport_" + testRunTime + ".html";

                // File.Copy without overwrite throws if the target exists, so a second send for
                // the same customer within the same second fails; it also throws when the detailed
                // report was never written, and the copy stays in Logs after sending.
                File.Copy(PlatformInfo.PlatformPath + @"Logs\CustomerSupportUtility.html", PlatformInfo.PlatformPath + @"Logs\" + attachmentFileName);

                // The name has no folder part, so GetFileName returns it unchanged and the subject
                // equals the attachment name.
                message1.Subject = Path.GetFileName(attachmentFileName);
                message1.Body = "Attached file with support utility report.";

                var attachment = new Attachment(PlatformInfo.PlatformPath + @"Logs\" + attachmentFileName);
                message1.Attachments.Add(attachment);
                var client = new SmtpClient(smtpServer);

                try
                {
                    // Timeout is in milliseconds, giving the first server 10 seconds; the fallback
                    // client below keeps its default timeout.
                    client.Timeout = 10000;
                    client.Send(message1);
                }
                catch (Exception e)
                {
                    log.Warn("Error In trad send email:" + e.Message);
                    // The same message and attachment are sent again through a new client on the
                    // other server.
                    try
                    {
                        smtpServer = ConfigurationManager.AppSettings[@"smtpServer"];
                        client = new SmtpClient(smtpServer);
                        client.Send(message1);
                    }
                    catch (Exception e2)
                    {
                        log.Warn("Error In outside trad send email:" + e2.Message);
                        // The rethrow runs the finally block first and then reaches the outer
                        // catch, which returns 0.
                        throw;
                    }
                }
                finally
                {
                    // Disposed once both tries are over, since the fallback reuses them.
                    attachment.Dispose();
                    message1.Dispose();
                }

                // 1 means one of the two servers accepted the message.
                return 1;
            }
            catch (Exception e)
            {
                log.Warn("Error in send report" + e.Message);
                return 0;
            }
        }
    }
}
