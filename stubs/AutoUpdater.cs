// Small working replacement for the part of AutoUpdater.NET that Form1 calls; no registry here serves AutoUpdater.NET.
// Start reads the update file at the URL off the UI thread: XML giving the newest version and its download page, as
// <item><version>1.2.0.0</version><url>http://.../download</url></item>. When that version is newer than the running
// program's, it asks the user and, with OpenDownloadPage, opens the download page. No answer, a bad file or no newer
// version: nothing is shown.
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
        public static bool OpenDownloadPage;

        public static void Start(string appCastUrl)
        {
            var ui = SynchronizationContext.Current;
            var running = Assembly.GetEntryAssembly().GetName().Version;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Version newest;
                string downloadUrl;
                try
                {
                    var xml = new XmlDocument();
                    using (var client = new WebClient())
                    {
                        xml.LoadXml(client.DownloadString(appCastUrl));
                    }
                    newest = new Version(xml.SelectSingleNode("//item/version").InnerText.Trim());
                    downloadUrl = xml.SelectSingleNode("//item/url").InnerText.Trim();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Update check: " + ex.Message);
                    return;
                }
                if (newest <= running)
                {
                    return;
                }
                SendOrPostCallback offer = __ =>
                {
                    var answer = MessageBox.Show("Version " + newest + " is available. You are using version " + running +
                        ".\r\nDo you want to download it now?", "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (answer == DialogResult.Yes && OpenDownloadPage)
                    {
                        Process.Start(downloadUrl);
                    }
                };
                if (ui != null)
                {
                    ui.Post(offer, null);
                }
                else
                {
                    offer(null);
                }
            });
        }
    }
}
