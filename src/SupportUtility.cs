/*
 * Runs the short connection report and then the detailed report, turning each outcome into a code:
 * 0 on success, 1 or 3 when a report method returns false, 2 or 4 when it throws, and 5 when
 * anything else fails. HasRun is set only when both reports succeed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace CustomerSupport
{
    internal class SupportUtility
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static int RUN(Form2 form)
        {
            try
            {
                Worker.GetFilePath();
                try
                {
                    // NetSh sits inside the inner try, so its exception yields 2 rather than 5.
                    var netshOutput = Worker.NetSh();
                    if(!Reporting.ToHTMLFile(netshOutput))
                        return 1;
                }
                catch (Exception e)
                {
                    log.Warn("Reporting.ToHTMLFile error: " + e.Message);
                    return 2;
                }

                try
                {
                    if (!Reporting.ToHTMLFileVerbose(form))
                        return 3;
                }
                catch (Exception e)
                {
                    log.Warn("Reporting.ToHTMLFileVerbose error: " + e.Message);
                    return 4;
                }

                PlatformInfo.HasRun = true;
                return 0;



            }
            catch (Exception e)
            {
                log.Warn("Worker error: " + e.Message);
                MessageBox.Show(e.Message);
                return 5;
            }
        }
    }
}
