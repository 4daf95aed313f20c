using System;
using System.Windows.Forms;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    public class LinkTests
    {
        [Fact]
        public void StartsDisconnectedWithControlsDisabled()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    Assert.Equal("Disconnected", Ui.Get<ToolStripStatusLabel>(s.Form, "toolStripConnectionStatusLabel").Text);
                    Assert.True(Ui.Get<ToolStripMenuItem>(s.Form, "connectToolStripMenuItem").Enabled);
                    foreach (string item in new[] { "disconnectToolStripMenuItem", "depthTrackerSetupToolStripMenuItem", "calibrationSetupToolStripMenuItem", "masterSetupToolStripMenuItem" })
                    {
                        Assert.False(Ui.Get<ToolStripMenuItem>(s.Form, item).Enabled, item);
                    }
                    Assert.False(Ui.Get<GroupBox>(s.Form, "groupBoxLogFile").Enabled);
                    Assert.False(Ui.Get<GroupBox>(s.Form, "groupBoxManualRecord").Enabled);
                }
            });
        }

        [Fact]
        public void ConnectTakeControlAndDisconnect()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    Assert.Equal("Connected", Ui.Get<ToolStripStatusLabel>(s.Form, "toolStripConnectionStatusLabel").Text);
                    Assert.Contains("Control acquired", s.Output);
                    Assert.True(Ui.Get<GroupBox>(s.Form, "groupBoxLogFile").Enabled);
                    Ui.WaitFor(() => s.Device.IsTimeSet, "the device clock to be set");

                    Ui.Click(s.Form, "disconnectToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from WDT-SIM"), "the disconnection");
                    Assert.True(Ui.Get<ToolStripMenuItem>(s.Form, "connectToolStripMenuItem").Enabled);
                    Assert.False(Ui.Get<GroupBox>(s.Form, "groupBoxLogFile").Enabled);
                }
            });
        }
    }
}
