/*
 * Exercises the setup dialogs, the unit and display menus, clearing the output and Exit against a
 * Session backed by the simulator. Modal dialogs are reached through Open, which registers Ui.On
 * handlers before the menu click. Open posts the test's actions with BeginInvoke and rethrows any
 * failure once the dialog has closed. Password prompts are filled by EnterPassword. The hidden
 * master setup item is revealed by RevealMaster, which double-clicks the version label on the
 * About form. Values that are saved are checked both on the simulator's properties and in the
 * window's labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void AboutShowsVersionAndDoubleClickRevealsMasterSetup()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    // Available, unlike Visible, reports the item's own setting even while its
                    // menu is not shown.
                    ToolStripMenuItem master = Ui.Get<ToolStripMenuItem>(s.Form, "masterSetupToolStripMenuItem");
                    Assert.False(master.Available);
                    // RevealMaster returns the version text it read before double-clicking the
                    // label.
                    Assert.Equal("Version 1.0.6", RevealMaster(s));
                    Assert.True(master.Available);
                }
            });
        }

        [Fact]
        public void DepthTrackerSetupShowsRefusesSavesToDeviceAndLocksWhileRecording()
        {
            Ui.Run(() =>
            {
                // 60 m/min down to 5 m and back: the line comes up through the new alarm depth within 10 s.
                using (Session s = new Session(speed: 60, turn: 5))
                {
                    s.Connect();
                    Open<DtSetupForm>(s, "depthTrackerSetupToolStripMenuItem", f =>
                    {
                        // The dialog opens with the connected device's settings in metres, plus
                        // its firmware version text.
                        Assert.Equal(new[] { "0.00", "5.00", "1.00", "0.10", "1.0.4" }, new[] { Text(f, "tbDatum"), Text(f, "tbDatumAlarm"),
                            Text(f, "tbLogDistanceInterval"), Text(f, "tbIndDistLogWarning"), Text(f, "lblFirmwareVersion") });
                        Assert.True(Ui.Get<RadioButton>(f, "rbLogDistance").Checked);
                        Assert.True(Ui.Get<Button>(f, "btnSave").Enabled);

                        // A non-numeric datum, an alarm distance below 0.01 and a warning of 0.6
                        // above the 0.5 interval. All three errors come in one message box, and
                        // the form stays open.
                        Set(f, "tbDatum", "x", "tbDatumAlarm", "0", "tbLogDistanceInterval", "0.5", "tbIndDistLogWarning", "0.6");
                        Ui.Click(f, "btnSave");
                        // Single fails unless exactly one seen text contains "Invalid", so all the
                        // errors must share one box.
                        string error = Ui.Seen.Single(t => t.Contains("Invalid"));
                        Assert.Contains("Invalid Datum value", error);
                        Assert.Contains("Invalid Datum Alarm Distance value, please enter value >= 0.01", error);
                        Assert.Contains("must not be greater than Logging Interval", error);
                        Assert.True(f.Visible);

                        // The interval keeps 0.5 from the first Set, so a warning of 0.2 now
                        // passes; datum 2 and alarm distance 1 are sent to the device.
                        Set(f, "tbDatum", "2", "tbDatumAlarm", "1", "tbIndDistLogWarning", "0.2");
                        Ui.Click(f, "btnSave");
                    });
                    Ui.WaitFor(() => s.Device.Datum == 2, "the datum on the device");
                    Assert.Equal("2.00 m", s.Label("labelDatum"));
                    // The alarm now lies at datum + alarm distance = 3 m (the old one at 5 m).
                    Ui.WaitFor(() => s.Output.Contains("Approaching Datum"), "the datum alarm", 15000);
                    // The alarm fires as the line passes 3 m going up, so the depth shown then
                    // lies between the datum and the alarm depth.
                    Assert.InRange(double.Parse(s.Label("labelDepth")), 2, 3);

                    // While recording runs, the setup dialog still shows the saved datum but
                    // cannot save, and it says so in red.
                    Ui.Click(s.Form, "buttonLogRecord");
                    Ui.WaitFor(() => s.Output.Contains("Log recording started"), "the log to start");
                    Open<DtSetupForm>(s, "depthTrackerSetupToolStripMenuItem", f =>
                    {
                        Assert.Equal("2.00", Text(f, "tbDatum"));
                        Assert.False(Ui.Get<Button>(f, "btnSave").Enabled);
                        Label notice = Ui.Get<Label>(f, "lblSaveDisabledInfo");
                        Assert.True(notice.Visible);
                        Assert.Equal(Color.Red, notice.ForeColor);
                        Ui.Click(f, "btnCancel");
                    });
                }
            });
        }

        [Fact]
        public void MasterSetupAsksMasterPasswordShowsDeviceLogsAndSavesToDevice()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    RevealMaster(s);
                    string title = null;
                    // This handler enters 1111, which appears below as the calibration password;
                    // the master prompt rejects it with Wrong Password.
                    Ui.On<PasswordForm>(p => { title = p.Text; EnterPassword(p, "1111"); });
                    Ui.Click(s.Form, "masterSetupToolStripMenuItem");
                    Assert.Equal("Master Setup Password", title);
                    Assert.True(Ui.SeenText("Wrong Password!"));

                    Open<MasterSetupForm>(s, "masterSetupToolStripMenuItem", f =>
                    {
                        // The device logs arrive after the form opens, so the power-on count is
                        // polled.
                        Ui.WaitFor(() => Text(f, "lblPwrOnCountVal") == "1", "the device logs");
                        Assert.Equal("25.00", Text(f, "lblMaxTempVal"));
                        Assert.Equal(new[] { "1111", "2222", "WDTSIM01", "10", "30" }, new[] { Text(f, "tbCalPassword"), Text(f, "tbMasterPassword"),
                            Text(f, "tbSerial"), Text(f, "tbIdleTime"), Text(f, "tbIdleTimeClient") });

                        // A 2-character calibration password, an empty serial and an idle time of
                        // 0 together give one message box with three errors.
                        Set(f, "tbCalPassword", "33", "tbSerial", "", "tbIdleTime", "0");
                        Ui.Click(f, "btnSave");
                        string error = Ui.Seen.Single(t => t.Contains("too short"));
                        Assert.Contains("Calibration Setting Password too short", error);
                        Assert.Contains("Serial Number cannot be empty", error);
                        Assert.Contains("Invalid Idle time value, must be greater than 0!", error);
                        Assert.True(f.Visible);

                        // Once saved, the changed serial brings a power-cycle notice, and the
                        // master item is hidden again.
                        Set(f, "tbCalPassword", "3333", "tbSerial", "A12", "tbIdleTime", "5");
                        Ui.Click(f, "btnSave");
                    }, "2222");
                    Assert.True(Ui.SeenText("Device Serial Changed, This will be applied to Bluetooth Name after power cycle"));
                    Assert.False(Ui.Get<ToolStripMenuItem>(s.Form, "masterSetupToolStripMenuItem").Available);

                    // Connect afresh: the control parameters now come from the device's token reply.
                    Ui.Click(s.Form, "disconnectToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from"), "the disconnection");
                    // Clearing the output keeps the old "Connected to" and time synchronized lines
                    // from satisfying the waits in the next Connect.
                    Ui.Click(s.Form, "clearEventOutputToolStripMenuItem");
                    s.Connect();
                    // Seen is cleared so that the Wrong Password check below sees only texts from
                    // the calibration prompt onward.
                    Ui.Seen.Clear();
                    // The calibration password saved as 3333 must now open the calibration setup.
                    Open<CalSetupForm>(s, "calibrationSetupToolStripMenuItem", f => Ui.Click(f, "btnCancel"), "3333");
                    Assert.False(Ui.SeenText("Wrong Password!"));
                    // A short serial is stored padded with spaces to its 8 characters.
                    RevealMaster(s);
                    Open<MasterSetupForm>(s, "masterSetupToolStripMenuItem", f =>
                    {
                        Assert.Equal("A12     ", Text(f, "tbSerial"));
                        Ui.Click(f, "btnCancel");
                    }, "2222");
                }
            });
        }

        [Fact]
        public void DistanceUnitSwitchesLabelsSetupValuesAndSavesInFeet()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    Ui.Click(s.Form, "feetToolStripMenuItem");
                    Assert.Equal("ft", s.Label("labelDepthUnit"));
                    Assert.Equal("ft/min", s.Label("labelLineSpeedUnit"));
                    // 30 m/min is 98.425 ft/min.
                    Ui.WaitFor(() => Math.Abs(double.Parse(s.Label("labelLineSpeed"))) == 98.42, "the speed in ft/min");

                    Open<DtSetupForm>(s, "depthTrackerSetupToolStripMenuItem", f =>
                    {
                        Assert.Equal("Datum (ft):", Text(f, "lblDatum"));
                        // The 5 m alarm distance and 1 m log interval show as 16.40 and 3.28 ft.
                        Assert.Equal(new[] { "16.40", "3.28" }, new[] { Text(f, "tbDatumAlarm"), Text(f, "tbLogDistanceInterval") });
                        // 10 ft is saved as 3.048 m on the device.
                        Set(f, "tbDatum", "10");
                        Ui.Click(f, "btnSave");
                    });
                    Ui.WaitFor(() => Math.Abs(s.Device.Datum - 3.048) < 1e-5, "the datum in metres on the device");
                    Assert.Equal("10.00 ft", s.Label("labelDatum"));
                    // The margin of 1.5 ft allows for the line moving between the label read and
                    // the CurrentDepth read.
                    Ui.WaitFor(() => Math.Abs(double.Parse(s.Label("labelDepth")) - s.Device.CurrentDepth / 0.3048) < 1.5, "the depth in ft");

                    Ui.Click(s.Form, "meterToolStripMenuItem");
                    Assert.Equal("m", s.Label("labelDepthUnit"));
                    Assert.Equal("m/min", s.Label("labelLineSpeedUnit"));
                    // The 3.048 m datum converts back to metres; the pattern accepts any number of
                    // decimals starting 3.0.
                    Assert.Matches(@"^3\.0\d* m$", s.Label("labelDatum"));
                    Ui.WaitFor(() => Math.Abs(double.Parse(s.Label("labelLineSpeed"))) == 30, "the speed in m/min");
                }
            });
        }

        [Fact]
        public void MinimalAndNormalDisplayAndAlwaysOnTop()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    // These controls are hidden by minimal mode and shown again by normal mode.
                    string[] groups = { "groupBoxDatum", "richTextBoxMessageOutput", "groupBoxLogFile", "groupBoxManualRecord", "buttonIndicatorDrawer" };
                    Form indicator = Ui.Get<Form>(s.Form, "indicatorForm");
                    // The drawer button opens the indicator form, so minimal mode hiding it and
                    // normal mode bringing it back can be seen.
                    Ui.Click(s.Form, "buttonIndicatorDrawer");
                    Assert.True(indicator.Visible);

                    Ui.Click(s.Form, "minimalToolStripMenuItem");
                    Assert.Equal(new Size(420, 180), s.Form.Size);
                    Assert.All(groups, g => Assert.False(Ui.Get<Control>(s.Form, g).Visible, g));
                    Assert.False(indicator.Visible);
                    Assert.True(Ui.Get<ToolStripMenuItem>(s.Form, "minimalToolStripMenuItem").Checked);

                    Ui.Click(s.Form, "normalToolStripMenuItem");
                    Assert.Equal(new Size(570, 336), s.Form.Size);
                    Assert.All(groups, g => Assert.True(Ui.Get<Control>(s.Form, g).Visible, g));
                    Assert.True(indicator.Visible);
                    Assert.False(Ui.Get<ToolStripMenuItem>(s.Form, "minimalToolStripMenuItem").Checked);

                    Ui.Click(s.Form, "alwaysOnTopToolStripMenuItem");
                    Assert.True(s.Form.TopMost);
                    Ui.Click(s.Form, "alwaysOnTopToolStripMenuItem");
                    Assert.False(s.Form.TopMost);
                }
            });
        }

        [Fact]
        public void ClearEventOutputAndExitStopsTheLink()
        {
            Ui.Run(() =>
            {
                // No using block: Exit closes the form itself, so the finally block only stops the
                // device.
                Session s = new Session();
                try
                {
                    s.Connect();
                    Ui.Click(s.Form, "clearEventOutputToolStripMenuItem");
                    Assert.Equal("", s.Output);

                    // The comms object is taken before Exit, so its running state can still be
                    // read after the form has gone.
                    BluetoothComms comms = Ui.Get<BluetoothComms>(s.Form, "bluetoothComms");
                    Ui.Click(s.Form, "exitToolStripMenuItem");
                    Assert.False(s.Form.Visible);
                    Assert.False(comms.IsRunning);
                    // The device serves one client at a time: a new one is greeted only once the program has gone.
                    int port = int.Parse(Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES").Split(':').Last());
                    // ReceiveTimeout keeps the read from hanging if no greeting comes; 0xAA is the
                    // first byte of any frame.
                    using (TcpClient c = new TcpClient("127.0.0.1", port))
                    {
                        c.ReceiveTimeout = 5000;
                        Assert.Equal(0xAA, c.GetStream().ReadByte());
                    }
                }
                finally
                {
                    s.Device.Stop();
                }
            });
        }

        // ================================================================================================================
        // helpers

        /// <summary>
        /// Opens a modal form from a main-window menu item (after answering the password form when given) and runs
        /// <paramref name="act"/> on it outside the dialog timer, so act may click buttons that open message boxes.
        /// </summary>
        private static void Open<T>(Session s, string item, Action<T> act, string password = null) where T : Form
        {
            // Both are set inside the posted action, which runs while the modal dialog is open.
            Exception error = null;
            bool opened = false;
            // The password handler is registered first, because the password form appears before
            // T.
            if (password != null)
            {
                Ui.On<PasswordForm>(p => EnterPassword(p, password));
            }
            // BeginInvoke runs act after the Ui.On handler has returned. An exception is kept, and
            // the dialog is cancelled so that the click below can return.
            Ui.On<T>(f => f.BeginInvoke(new Action(() =>
            {
                opened = true;
                try
                {
                    act(f);
                }
                catch (Exception e)
                {
                    error = e;
                    f.DialogResult = DialogResult.Cancel;
                }
            })));
            // Returns once the modal form has closed.
            Ui.Click(s.Form, item);
            if (error != null)
            {
                // Rethrows with the original stack trace, so the failing assertion inside act is
                // what gets reported.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            // If T never appeared, opened is still false here.
            Assert.True(opened, typeof(T).Name + " did not open");
        }

        /// <summary>Help > About, double-click the version label and OK; returns the version text shown.</summary>
        private static string RevealMaster(Session s)
        {
            string version = null;
            Open<AboutForm>(s, "aboutToolStripMenuItem", f =>
            {
                Label label = Ui.Get<Label>(f, "lblVersion");
                version = label.Text;
                // Control.OnDoubleClick is protected, so it is called through reflection to raise
                // the label's DoubleClick.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { EventArgs.Empty });
                Ui.Click(f, "btnOk");
            });
            return version;
        }

        private static void EnterPassword(PasswordForm p, string password)
        {
            Ui.Get<TextBox>(p, "tbPassword").Text = password;
            Ui.Click(p, "btnOk");
        }

        private static string Text(Form f, string control)
        {
            // Text is read through Control, so this works for labels and text boxes alike.
            return Ui.Get<Control>(f, control).Text;
        }

        /// <summary>Fills text boxes: name, text, name, text...</summary>
        private static void Set(Form f, params string[] nameText)
        {
            // Entries are read in pairs, so an odd count throws when the last name has no text.
            for (int i = 0; i < nameText.Length; i += 2)
            {
                Ui.Get<TextBox>(f, nameText[i]).Text = nameText[i + 1];
            }
        }
    }
}
