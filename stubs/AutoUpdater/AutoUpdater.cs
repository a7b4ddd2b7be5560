// Stand-in for the AutoUpdater.NET library, which NuGet does not serve here. It has only the
// members that the RIO Config Tool calls, and does the work they ask for: it fetches the update
// XML (<item><version>..</version><url>..</url></item>), compares its version with the running
// program's, and tells the user. Errors are shown only when ReportErrors is set.
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static bool ReportErrors { get; set; }
        public static string AppTitle { get; set; }
        public static bool ShowRemindLaterButton { get; set; }
        public static bool LetUserSelectRemindLater { get; set; }
        public static bool ShowSkipButton { get; set; }

        /// <summary>
        /// Checks on a worker thread; the answer is shown on the caller's thread.
        /// </summary>
        public static void Start(string appCastUrl)
        {
            SynchronizationContext ui = SynchronizationContext.Current ?? new SynchronizationContext();
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            Version installed = program.GetName().Version;
            bool reportErrors = ReportErrors;
            string title = AppTitle ?? program.GetName().Name;
            new Thread(() =>
            {
                try
                {
                    XmlDocument appCast = new XmlDocument();
                    using (WebClient client = new WebClient())
                    {
                        appCast.LoadXml(client.DownloadString(appCastUrl));
                    }
                    Version available = new Version(appCast.SelectSingleNode("//item/version").InnerText.Trim());
                    string downloadUrl = appCast.SelectSingleNode("//item/url")?.InnerText.Trim();
                    ui.Post(state => ShowResult(title, installed, available, downloadUrl, reportErrors), null);
                }
                catch (Exception ex)
                {
                    if (reportErrors)
                    {
                        ui.Post(state => MessageBox.Show(ex.Message, "Update Check Failed", MessageBoxButtons.OK, MessageBoxIcon.Error), null);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private static void ShowResult(string title, Version installed, Version available, string downloadUrl, bool reportErrors)
        {
            if (available > installed)
            {
                string text = string.Format("There is new version {0} of {1} available. You are using version {2}.{3}{3}Do you want to download it now?",
                    available, title, installed, Environment.NewLine);
                if ((MessageBox.Show(text, "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    && !string.IsNullOrEmpty(downloadUrl))
                {
                    try
                    {
                        // Mono on Linux (6.8) finds xdg-open for a link, then never runs it; it is run here.
                        bool linux = Environment.OSVersion.Platform == PlatformID.Unix;
                        Process.Start(linux ? "xdg-open" : downloadUrl, linux ? "\"" + downloadUrl + "\"" : string.Empty);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Update Download Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (reportErrors)
            {
                MessageBox.Show("There is no update available. Please try again later.", "No Update Available", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
