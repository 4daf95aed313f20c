/*
 * Exercises MainForm's Help menu: update checks against a local UpdateServer reached through the
 * http_proxy variable, and the Content item launching the viewer named by MONO_HELP_VIEWER.
 * checkForUpdates writes the XML from info to a temp file and serves it on the single proxy port.
 * It then clicks the menu item and expects exactly one message containing the given text. The
 * content test uses a script under the solution's stubs folder that logs the path it is opened
 * with, and compares that with the .chm beside the app.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UpdateServerStub;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    public class HelpTests : IDisposable
    {
        // Mono reads http_proxy once, at the process's first web request: one port for the whole run.
        private static readonly int proxyPort = setProxy();
        /// <summary>
        /// Each test instance owns these temp files, and Dispose deletes them.
        /// </summary>
        private readonly string xmlPath = Path.GetTempFileName();
        private readonly string logPath = Path.GetTempFileName();

        private static int setProxy()
        {
            int port = Session.FreePort();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            return port;
        }

        [Fact]
        public void CheckForUpdatesOffersNewerVersion()
        {
            checkForUpdates(info("1.0.7"), true, "A new version of Wireless Depth Tracker™ is available");
        }

        [Fact]
        public void CheckForUpdatesReportsLatestBadFileAndNoServer()
        {
            checkForUpdates(info("1.0.6"), true, "You have the latest version");
            // Changing appId from WDT to OTHER leaves the XML well formed, but it must still be
            // rejected as unprocessable.
            checkForUpdates(info("1.0.7").Replace("\"WDT\"", "\"OTHER\""), true, "Unable to process update information");
            // With serverUp false, nothing listens on the proxy port, so the request cannot
            // connect.
            checkForUpdates(info("1.0.7"), false, "Unable to connect to update server, please try again.");
        }

        [Fact]
        public void ContentStartsViewerWithHelpFile()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the directory holding the solution file,
            // which is where the stubs folder is looked for.
            while (!File.Exists(Path.Combine(root, "WirelessDepthTracker.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            string beside = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "WDT Help.chm");
            // The log is emptied first, so the wait below ends only once the viewer has written a
            // path.
            File.WriteAllText(logPath, "");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(root, "stubs", "help-viewer"));
            Environment.SetEnvironmentVariable("HELP_VIEWER_LOG", logPath);
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Click(form, "contentToolStripMenuItem");
                Ui.WaitFor(() => File.ReadAllText(logPath).Trim() != "", "the help viewer");
                string path = File.ReadAllText(logPath).Trim();
                Assert.Equal(beside, path);
                Assert.True(File.Exists(path), path);

            });
        }

        private void checkForUpdates(string xml, bool serverUp, string expected)
        {
            File.WriteAllText(xmlPath, xml);
            // Every call reuses proxyPort, so finally stops the server even when an assertion
            // fails, freeing the port for the next call.
            UpdateServer server = new UpdateServer(proxyPort, xmlPath);
            if (serverUp)
            {
                server.Start();
            }
            try
            {
                Ui.Run(() =>
                {
                    MainForm form = new MainForm();
                    form.Show();
                    // The expected message is answered with No, and Assert.Single then requires it
                    // to be the only message shown.
                    Ui.Answer(expected, DialogResult.No);
                    Ui.Click(form, "checkForUpdateToolStripMenuItem");
                    Assert.Contains(expected, Assert.Single(Ui.Seen));
                });
            }
            finally
            {
                if (serverUp)
                {
                    server.Stop();
                }
            }
        }

        private static string info(string version)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<updates>\n  <update appId=\"WDT\">\n    <version>" + version +
                   "</version>\n    <url>https://www.updates.example/download</url>\n  </update>\n</updates>\n";
        }

        public void Dispose()
        {
            File.Delete(xmlPath);
            File.Delete(logPath);
        }
    }
}
