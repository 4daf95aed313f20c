using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    // ========================================================================================================================
    /// <summary>
    /// The indicator drawer (IndicatorForm) opened by the main window's drawer button: docking, the LOG POINT warning in
    /// distance mode and the STOP warning in time mode, fed by the device stand-in's periodic data.
    /// </summary>
    // ========================================================================================================================
    public class IndicatorTests
    {
        private static IndicatorForm openDrawer(Session s)
        {
            s.Connect();
            Ui.Click(s.Form, "buttonIndicatorDrawer");
            return Ui.Get<IndicatorForm>(s.Form, "indicatorForm");
        }

        [Fact]
        public void DrawerDocksAtRightEdgeFollowsAndCloses()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    IndicatorForm ind = openDrawer(s);
                    Assert.True(ind.Visible);
                    Assert.Equal(new Rectangle(s.Form.Right, s.Form.Top, ind.Width, s.Form.Height), ind.Bounds);

                    s.Form.Location = new Point(s.Form.Left + 40, s.Form.Top + 30);
                    Ui.WaitFor(() => ind.Left == s.Form.Right && ind.Top == s.Form.Top, "the drawer to follow the main window");
                    Assert.Equal(s.Form.Height, ind.Height);

                    Ui.Click(s.Form, "buttonIndicatorDrawer");
                    Assert.False(ind.Visible);
                }
            });
        }

        /// <summary>
        /// Default interval 1 m, warning 0.1 m; the line runs 0 to 1.3 m and back at 0.2 m/s. Every packet must agree
        /// with the depth the main window shows, until the warning has come and gone both going down and coming up.
        /// </summary>
        [Fact]
        public void DistanceWarningNearLogPointsGoingDownAndUp()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session(speed: 12, turn: 1.3))
                {
                    IndicatorForm ind = openDrawer(s);
                    Label next = Ui.Get<Label>(ind, "labelNextPoint");
                    bool[] seen = new bool[4];
                    Ui.WaitFor(() =>
                    {
                        if (next.Text == "-")
                            return false;
                        double depth = double.Parse(s.Label("labelDepth"));
                        double speed = double.Parse(s.Label("labelLineSpeed"));
                        double off = Math.Abs(depth - Math.Round(depth));
                        // The shown depth is cut to 2 decimals: leave the edge of the warning band alone.
                        if (Math.Abs(off - 0.1) > 0.015)
                        {
                            Assert.True(ind.DistanceWarningActive == off < 0.1, "warning " + ind.DistanceWarningActive + " at " + depth);
                        }
                        // The next point lies ahead in the direction the line moves.
                        double ahead = (double.Parse(next.Text) - depth) * Math.Sign(speed);
                        Assert.True(ahead > -0.011 && ahead < 1.011, "next point " + next.Text + " at " + depth + ", speed " + speed);
                        seen[(ind.DistanceWarningActive ? 1 : 0) + (speed < 0 ? 2 : 0)] = true;
                        return Array.TrueForAll(seen, b => b);
                    }, "the warning to come and go both ways", 20000);
                }
            });
        }

        /// <summary>
        /// Time mode with a 5 s interval and a 2 s stop period: STOP shows while 2 s or less are left to the next
        /// logging moment of the running log. A disconnect clears it.
        /// </summary>
        [Fact]
        public void StopWarningInTimeModeAndNoWarningAfterDisconnect()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    IndicatorForm ind = openDrawer(s);
                    Ui.On<DtSetupForm>(f =>
                    {
                        Ui.Get<RadioButton>(f, "rbLogTime").Checked = true;
                        Ui.Get<TextBox>(f, "tbLogTimeInterval").Text = "5";
                        Ui.Get<TextBox>(f, "tbIndTimStopPeriod").Text = "2";
                        Ui.Get<TextBox>(f, "tbLogPosition").Text = "5";
                        Ui.Click(f, "btnSave");
                    });
                    Ui.Click(s.Form, "depthTrackerSetupToolStripMenuItem");
                    Assert.Contains("Depth Tracker Settings saved", s.Output);
                    Assert.True(Ui.Get<Panel>(ind, "panelTime").Visible);

                    Ui.Click(s.Form, "buttonLogRecord");
                    Ui.WaitFor(() => s.Output.Contains("Log recording started"), "the log to start");
                    Stopwatch sinceStart = Stopwatch.StartNew();
                    Label timer = Ui.Get<Label>(ind, "labelTimer");
                    bool[] seen = new bool[2];
                    Ui.WaitFor(() =>
                    {
                        double t = double.Parse(timer.Text);
                        Assert.True(Math.Abs(t - sinceStart.Elapsed.TotalSeconds) < 2, "timer " + t);
                        Assert.Equal(5 - t % 5 <= 2, ind.StopWarningActive);
                        seen[ind.StopWarningActive ? 1 : 0] = true;
                        return seen[0] && seen[1] && t >= 5 && ind.StopWarningActive;
                    }, "STOP to come and go", 15000);

                    Ui.Click(s.Form, "disconnectToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from WDT-SIM"), "the disconnection");
                    Assert.False(ind.StopWarningActive);
                    Assert.False(ind.DistanceWarningActive);
                    Assert.Equal("-", Ui.Get<Label>(ind, "labelTimeLeft").Text);
                }
            });
        }
    }
}
