/*
 * Drives Calibration Setup end to end against a WdtSimulator whose line turns at 2 m. After a 2.5
 * m datum is saved, a wrong password must be refused. The form must then have put the device datum
 * back to 0, show the live depth, refuse an empty length and save a factor worked out from an
 * actual length of 3 m. Form actions run inside the modal dialog through onCalSetup, which records
 * any failure and closes the form. openCalibration rethrows that failure once the menu click has
 * returned.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    // ========================================================================================================================
    /// <summary>
    /// Settings > Calibration Setup (CalSetupForm) behind its password, on a program holding control of the device
    /// stand-in (line 0 to 2 m and back at 30 m/min, factor and factory factor 0.0005).
    /// </summary>
    // ========================================================================================================================
    public class CalibrationTests
    {
        /// <summary>
        /// The password answer is queued before the menu click, because the click shows the prompt
        /// modally and does not come back until its dialogs are closed. Any failure kept by
        /// onCalSetup is rethrown here, on the test's own stack.
        /// </summary>
        private static void openCalibration(Session s, string password)
        {
            Ui.On<PasswordForm>(p =>
            {
                Ui.Get<TextBox>(p, "tbPassword").Text = password;
                Ui.Click(p, "btnOk");
            });
            Ui.Click(s.Form, "calibrationSetupToolStripMenuItem");
            if (failure != null)
                throw failure;
        }

        /// <summary>What failed inside the modal form; the form is closed so that ShowDialog returns.</summary>
        private static Exception failure;
        /// <summary>
        /// Set by the FormClosing handler, so an action can tell whether Save closed the form or
        /// left it open.
        /// </summary>
        private static bool closed;

        private static void onCalSetup(Action<CalSetupForm> act)
        {
            // Cleared here, so each onCalSetup call must come before the openCalibration it
            // belongs to.
            failure = null;
            closed = false;
            // Run outside Ui's timer tick, which Mono does not re-enter, so that Ui answers the form's own MessageBox.
            Ui.On<CalSetupForm>(f => f.BeginInvoke(new Action(() =>
            {
                FormClosingEventHandler onClosing = (o, e) => closed = true;
                f.FormClosing += onClosing;
                try
                {
                    act(f);
                    Assert.True(closed, "Calibration Setup should close on Save");
                }
                catch (Exception e)
                {
                    // Kept for openCalibration to rethrow after the menu click returns.
                    failure = e;
                    f.Close();
                }
                // Unhooked so that later closings of this form leave the shared flag alone.
                f.FormClosing -= onClosing;
            })));
        }

        [Fact]
        public void PasswordZeroesDatumShowsDepthAndSavesFactor()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session(turn: 2))
                {
                    s.Connect();
                    Ui.On<DtSetupForm>(f =>
                    {
                        // The device stores this as 250000 in units of 1e-5 m, which Datum reads
                        // back as 2.5.
                        Ui.Get<TextBox>(f, "tbDatum").Text = "2.5";
                        Ui.Click(f, "btnSave");
                    });
                    Ui.Click(s.Form, "depthTrackerSetupToolStripMenuItem");
                    Ui.WaitFor(() => s.Device.Datum == 2.5, "the datum on the device");

                    openCalibration(s, "1234");
                    // With 1234 only the warning shows and Calibration Setup never opens.
                    Assert.True(Ui.SeenText("Wrong Password!"));
                    Assert.DoesNotContain("Calibration Setup", Ui.Seen);

                    double measured = 0;
                    bool stayedOpen = false;
                    onCalSetup(f =>
                    {
                        Ui.WaitFor(() => s.Device.Datum == 0, "the datum to go to 0 on the device");
                        Label depth = Ui.Get<Label>(f, "lblMeasuredDepthVal");
                        // Below the old 2.5 m datum, so the depth shown comes after the datum went to 0.
                        Ui.WaitFor(() => double.Parse(depth.Text) >= 1 && double.Parse(depth.Text) <= 2, "a live depth in the form");
                        // The form's reading and the main window's depth label must agree to
                        // within about 1 cm.
                        Assert.True(Math.Abs(double.Parse(depth.Text) - double.Parse(s.Label("labelDepth"))) < 0.011, depth.Text + " vs " + s.Label("labelDepth"));

                        // First Save with the length box empty must be refused and leave the form
                        // open; stayedOpen carries that out of the dialog for the assertion below.
                        Ui.Click(f, "btnSave");
                        stayedOpen = !closed;
                        Ui.Get<TextBox>(f, "tbLength").Text = "3";
                        // The depth read just before the second Save is the one the new factor is
                        // worked from.
                        measured = double.Parse(depth.Text);
                        Ui.Click(f, "btnSave");
                    });
                    // 1111 is the same text the simulator puts in its control parameters; the form
                    // actions queued above run during this call.
                    openCalibration(s, "1111");
                    Assert.True(Ui.SeenText("Invalid Actual Length value"));
                    Assert.True(stayedOpen, "the form should stay open after an empty length");
                    Assert.Contains("Calibration Settings saved", s.Output);

                    // New factor = old factor x actual / measured. If 1.5 m was shown for 3 m of
                    // line, 0.0005 x 3 / 1.5 = 0.001, and the line speed then reads 30 x 0.001 /
                    // 0.0005 = 60 m/min.
                    double factor = 0.0005 * 3 / measured;
                    // Compared as a ratio within 0.1 %, since the device holds the factor as an
                    // integer times 1e12.
                    Ui.WaitFor(() => Math.Abs(s.Device.CalibrationFactor / factor - 1) < 1e-3, "the new factor " + factor + " on the device");
                    // The device's depth, and so its line speed, scales by the new factor.
                    Ui.WaitFor(() => Math.Abs(Math.Abs(double.Parse(s.Label("labelLineSpeed"))) - 30 * s.Device.CalibrationFactor / 0.0005) < 0.03, "the line speed to scale");

                    // Factory Default must load 0.0005, printed in the current culture, before it
                    // is saved.
                    onCalSetup(f =>
                    {
                        Ui.Click(f, "btnFactoryDefault");
                        Assert.Equal((0.0005).ToString(), Ui.Get<Label>(f, "lblNewCalFactorVal").Text);
                        Ui.Click(f, "btnSave");
                    });
                    openCalibration(s, "1111");
                    // 0.0005 is held as 500000000 x 1e-12, so it reads back exactly.
                    Ui.WaitFor(() => Math.Abs(s.Device.CalibrationFactor - 0.0005) < 1e-12, "the factory factor on the device");
                }
            });
        }
    }
}
