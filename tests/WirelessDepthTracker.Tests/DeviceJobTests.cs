/*
 * Exercises MainForm's device jobs: resetting depth, keeping manual depth records, and recording,
 * stopping, downloading and clearing the device log. Most tests run against WdtSimulator sessions;
 * where the simulator would take too long, a FakeDevice that sends raw frames is used instead.
 * Prompts and file dialogs are answered by registering the answer before the click that opens
 * them, then waiting on the device's state or the program's output. Downloaded CSV files are
 * checked row by row, in metres and again in feet. Two tests run under de-DE, so the decimal
 * commas of the UI must not reach the files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    // ========================================================================================================================
    /// <summary>
    /// The jobs MainForm runs once the program holds control of the device stand-in: reset depth, manual records and
    /// the device log (record, stop, download, clear).
    /// </summary>
    // ========================================================================================================================
    public class DeviceJobTests
    {
        /// <summary>
        /// Reaches the private members of the file dialog and the protected OnKeyDown used below.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>Answers the next file dialog (under Mono a modal form) by typing the path and clicking Save.</summary>
        private static void saveAs(string path)
        {
            Ui.On<Form>(f =>
            {
                // The modal Form is a DialogForm nested in CommonDialog. Its owner field gives the
                // FileDialog, whose file name box and Save button are then driven.
                FileDialog d = (FileDialog)typeof(CommonDialog).GetNestedType("DialogForm", Any).GetField("owner", Any).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(d)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(d)).PerformClick();
            });
        }

        /// <summary>
        /// A fresh path under the temp folder for each call, so logs from different tests never
        /// share a file.
        /// </summary>
        private static string tempCsv() { return Path.Combine(Path.GetTempPath(), "wdt-" + Guid.NewGuid().ToString("N") + ".csv"); }

        /// <summary>Settings > Depth Tracker Setup: fills the form and clicks Save.</summary>
        private static void setup(Session s, Action<DtSetupForm> fill)
        {
            // The answer is registered before the menu click that shows the form modally. Once
            // Save returns, the output must confirm that the settings were saved.
            Ui.On<DtSetupForm>(f => { fill(f); Ui.Click(f, "btnSave"); });
            Ui.Click(s.Form, "depthTrackerSetupToolStripMenuItem");
            Assert.Contains("Depth Tracker Settings saved", s.Output);
        }

        private static bool enabled(Session s, string item) { return Ui.Get<ToolStripMenuItem>(s.Form, item).Enabled; }

        /// <summary>Starts a log, waits for some records, stops it and saves the offered download.</summary>
        private static string[] recordAndDownload(Session s, int records, string csv)
        {
            // The download prompt and file dialog are answered before Stop is clicked, because
            // Stop raises them. The record wait allows up to 15 s.
            Ui.Click(s.Form, "buttonLogRecord");
            Ui.WaitFor(() => s.Device.RecordCount >= records, records + " records", 15000);
            Ui.Answer("download the log now", DialogResult.Yes);
            saveAs(csv);
            Ui.Click(s.Form, "buttonLogStop");
            Ui.WaitFor(() => s.Output.Contains("Log saved to: " + csv), "the log file");
            // Read only after the program reports the save, so the file is complete.
            return File.ReadAllLines(csv);
        }

        /// <summary>Switches to feet and downloads the same log again through Log > Download Log.</summary>
        private static string[] downloadInFeet(Session s)
        {
            string csv = tempCsv();
            // Units are switched before the download, and the file dialog answer is queued before
            // the menu item that opens it.
            Ui.Click(s.Form, "feetToolStripMenuItem");
            saveAs(csv);
            Ui.Click(s.Form, "downloadLogToolStripMenuItem");
            Ui.WaitFor(() => s.Output.Contains("Log saved to: " + csv), "the log file in feet");
            return File.ReadAllLines(csv);
        }

        /// <summary>The depths of a log's rows, written with a decimal point whatever the culture.</summary>
        private static double[] depths(IEnumerable<string> rows) { return rows.Select(r => double.Parse(r.Split(',').Last(), CultureInfo.InvariantCulture)).ToArray(); }

        /// <summary>A manual record as its CSV row: the time as listed, the depth with a decimal point.</summary>
        private static string csvRow(ListViewItem it) { return it.Text + "," + double.Parse(it.SubItems[1].Text).ToString("F5", CultureInfo.InvariantCulture); }

        /// <summary>The rows of a log saved in feet hold the same times and the depths in metres / 0.3048.</summary>
        private static void assertFeet(string[] m, string[] ft, int header)
        {
            // The times in the first column must match row for row once the header lines are
            // skipped.
            Assert.Equal(m.Skip(header).Select(r => r.Split(',')[0]), ft.Skip(header).Select(r => r.Split(',')[0]));
            // Each depth in feet may differ from metres / 0.3048 by at most 1e-5; a 0.25 m row
            // must read about 0.82021 ft.
            Assert.All(depths(ft.Skip(header)).Zip(depths(m.Skip(header)), (f, x) => f - x / 0.3048), diff => Assert.InRange(diff, -1e-5, 1e-5));
        }

        [Fact]
        public void ResetDepthReturnsTheDeviceToTheDatum()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    // At the default 30 m/min the line gains 0.5 m a second, so the depth passes 1
                    // m about two seconds after connecting.
                    Ui.WaitFor(() => s.Device.CurrentDepth > 1, "the line to run down");
                    Ui.Answer("reset Depth to Datum", DialogResult.No);
                    Ui.Click(s.Form, "buttonResetDepth");
                    // 700 ms outlasts the simulator's 500 ms periodic report, so a reset, had it
                    // been sent, would show by now.
                    Ui.Pump(700);
                    Assert.True(s.Device.CurrentDepth > 1, "No leaves the depth alone");
                    Assert.DoesNotContain("Depth reset", s.Output);

                    Ui.Answer("reset Depth to Datum", DialogResult.Yes);
                    Ui.Click(s.Form, "buttonResetDepth");
                    // The line keeps running after the reset at 0.5 m a second, so the depth only
                    // has to come near the datum.
                    Ui.WaitFor(() => Math.Abs(s.Device.CurrentDepth - s.Device.Datum) < 0.5, "the datum", 2000);
                    Assert.Contains("Depth reset to datum", s.Output);
                }
            });
        }

        [Fact]
        public void ManualRecordsListDeleteSaveClearAndEmptyOnRelease()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    // The list form belongs to MainForm and is fetched once; the same ListView is
                    // checked through the release and the disconnect.
                    ManualDepthListForm list = Ui.Get<ManualDepthListForm>(s.Form, "manualDepthListForm");
                    ListView lv = Ui.Get<ListView>(list, "lvManualDepth");
                    Ui.Click(s.Form, "buttonShowRecord");
                    Assert.True(list.Visible && list.Left >= s.Form.Right, "the list opens beside the main window");
                    Assert.Equal("Hide Records", Ui.Get<Button>(s.Form, "buttonShowRecord").Text);

                    for (int i = 1; i <= 3; i++)
                    {
                        Ui.Click(s.Form, "buttonManualRecord");
                        Ui.WaitFor(() => lv.Items.Count == i, "record " + i);
                        // Each record must match the device depth within 0.25 m and carry a time
                        // within a few seconds of now.
                        Assert.InRange(double.Parse(lv.Items[i - 1].SubItems[1].Text) - s.Device.CurrentDepth, -0.25, 0.25);
                        Assert.InRange((DateTime.Now - DateTime.Parse(lv.Items[i - 1].Text)).TotalSeconds, -1, 3);
                    }
                    // Rows are captured as CSV text before the delete, in the culture-independent
                    // form the saved file must use.
                    string[] rows = lv.Items.Cast<ListViewItem>().Select(csvRow).ToArray();

                    // Delete removes the selected rows
                    lv.Items[0].Selected = true;
                    lv.Items[1].Selected = true;
                    // OnKeyDown is protected, so the Delete key is sent by reflection; the two
                    // selected rows go and the third stays.
                    typeof(Control).GetMethod("OnKeyDown", Any).Invoke(lv, new object[] { new KeyEventArgs(Keys.Delete) });
                    Assert.Equal(rows[2], csvRow(lv.Items.Cast<ListViewItem>().Single()));

                    string csv = tempCsv();
                    saveAs(csv);
                    Ui.Click(list, "buttonSaveCsv");
                    Assert.Contains("Manual record saved to: " + csv, s.Output);
                    // The file holds only the header and the row that survived the delete.
                    Assert.Equal(new[] { "Time,Depth(m)", rows[2] }, File.ReadAllLines(csv));

                    Ui.Click(list, "buttonClearAll");
                    Assert.Empty(lv.Items);

                    Ui.Click(s.Form, "buttonShowRecord");
                    Assert.False(list.Visible);
                    Assert.Equal("Show Records", Ui.Get<Button>(s.Form, "buttonShowRecord").Text);

                    // releasing control empties and closes the list
                    Ui.Click(s.Form, "buttonShowRecord");
                    Ui.Click(s.Form, "buttonManualRecord");
                    Ui.WaitFor(() => lv.Items.Count == 1, "a record");
                    // Releasing control must empty the list and hide it.
                    Ui.Answer("release control", DialogResult.Yes);
                    Ui.Click(s.Form, "releaseControlToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Control released"), "the release");
                    Assert.Empty(lv.Items);
                    Assert.False(list.Visible);

                    // so does a dropped link
                    Ui.WaitFor(() => enabled(s, "acquireControlToolStripMenuItem"), "the token to be free");
                    // Control is taken back once Acquire is enabled again, so that a new record
                    // can be made for the dropped-link case.
                    Ui.Answer("control ?", DialogResult.Yes);
                    Ui.Click(s.Form, "acquireControlToolStripMenuItem");
                    Ui.WaitFor(() => Ui.Get<GroupBox>(s.Form, "groupBoxManualRecord").Enabled, "control again");
                    Ui.Click(s.Form, "buttonShowRecord");
                    Ui.Click(s.Form, "buttonManualRecord");
                    Ui.WaitFor(() => lv.Items.Count == 1, "a record");
                    // Stopping the simulator closes its client socket, so the program sees the
                    // link drop.
                    s.Device.Stop();
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from"), "the link to drop");
                    Assert.Empty(lv.Items);
                    Assert.False(list.Visible);
                }
            }, "de-DE");
        }

        [Fact]
        public void LogRecordFollowsTheDeviceAndStopOffersTheDownload()
        {
            Ui.Run(() =>
            {
                // At 300 m/min the line moves 5 m a second, so with the default 1 m distance
                // interval about five records arrive each second.
                using (Session s = new Session(speed: 300, turn: 20))
                {
                    s.Connect();
                    Ui.Click(s.Form, "buttonLogRecord");
                    Ui.WaitFor(() => s.Output.Contains("Log recording started"), "the log to start");
                    Assert.False(Ui.Get<Button>(s.Form, "buttonLogRecord").Enabled);
                    Assert.True(Ui.Get<Button>(s.Form, "buttonLogStop").Enabled);
                    // The label must have caught up with the device's count, not just the count
                    // have grown.
                    Ui.WaitFor(() => s.Device.RecordCount >= 15 && s.Label("lblLogRecordCount") == s.Device.RecordCount.ToString(), "the count");

                    Ui.Answer("download the log now", DialogResult.No);
                    Ui.Click(s.Form, "buttonLogStop");
                    Assert.Contains("Log recording stopped", s.Output);
                    Assert.True(Ui.SeenText("Do you want to download the log now?"));
                    Ui.WaitFor(() => enabled(s, "downloadLogToolStripMenuItem") && enabled(s, "clearLogToolStripMenuItem"), "Download and Clear");
                    // Kept to show that answering No to a restart leaves the log as it was.
                    int kept = s.Device.RecordCount;
                    Assert.Equal(kept.ToString(), s.Label("lblLogRecordCount"));

                    // a log already in the device is not erased without asking
                    Ui.Answer("Log is not empty", DialogResult.No);
                    Ui.Click(s.Form, "buttonLogRecord");
                    Ui.Pump(700);
                    Assert.Equal(kept, s.Device.RecordCount);

                    // Yes clears and restarts the log, so a second start message appears and the
                    // device count falls below the kept one.
                    Ui.Answer("Log is not empty", DialogResult.Yes);
                    Ui.Click(s.Form, "buttonLogRecord");
                    Ui.WaitFor(() => s.Output.Split('\n').Count(l => l.Contains("Log recording started")) == 2, "the new log");
                    Assert.True(s.Device.RecordCount < kept, "the new log starts empty");
                }
            });
        }

        [Fact]
        public void MemoryFullStopOffersTheDownload()
        {
            Ui.Run(() =>
            {
                // The stand-in needs over an hour to fill its 2097152 records at the smallest interval DtSetupForm
                // allows (0.01 m), so this test plays the device's side of the socket.
                using (FakeDevice d = new FakeDevice())
                {
                    d.Connect();
                    // The reply the simulator gives to a token request: id 0x02, then 38 zero
                    // bytes (33 bytes of control parameters, a log state byte and a four-byte
                    // record count).
                    d.Send(new byte[] { 0x02 }.Concat(new byte[38]).ToArray());
                    Ui.WaitFor(() => Ui.Get<Button>(d.Form, "buttonLogRecord").Enabled, "control");

                    // Registered first, since the memory-full notice appears as soon as the status
                    // frames arrive.
                    Ui.Answer("Log recording stopped, memory full!", DialogResult.Yes);
                    Ui.Click(d.Form, "buttonLogRecord");
                    // Log status answering the record click: recording, memory not full, count 0.
                    d.Send(new byte[] { 0x08, 1, 0, 0, 0, 0, 0 });
                    // Log status: stopped, memory full, count 2097152 (the distance-mode
                    // capacity), which must stop the log and offer the download.
                    d.Send(new byte[] { 0x08, 0, 1 }.Concat(BitConverter.GetBytes(2097152u)).ToArray());
                    // Answering Yes opens the Save Log dialog; the buttons and menu must then show
                    // a stopped log that still holds records.
                    Ui.WaitFor(() => Ui.SeenText("Save Log"), "the file dialog");
                    Assert.Equal("2097152", Ui.Get<Label>(d.Form, "lblLogRecordCount").Text);
                    Assert.True(Ui.Get<Button>(d.Form, "buttonLogRecord").Enabled);
                    Assert.False(Ui.Get<Button>(d.Form, "buttonLogStop").Enabled);
                    Assert.True(Ui.Get<ToolStripMenuItem>(d.Form, "downloadLogToolStripMenuItem").Enabled);
                    Assert.True(Ui.Get<ToolStripMenuItem>(d.Form, "clearLogToolStripMenuItem").Enabled);
                }
            });
        }

        [Fact]
        public void DownloadDistanceLogInMetresAndFeet()
        {
            Ui.Run(() =>
            {
                // The turn at 2.1 m lies between the 2.0 and 2.25 marks, so the deepest mark
                // crossed is 2.0. At 5 m a second with 0.25 m marks, about 20 records arrive each
                // second.
                using (Session s = new Session(speed: 300, turn: 2.1))
                {
                    s.Connect();
                    setup(s, f => Ui.Get<TextBox>(f, "tbLogDistanceInterval").Text = "0.25");
                    LogDownloadProgressForm progress = Ui.Get<LogDownloadProgressForm>(s.Form, "logDownloadProgressForm");
                    bool shown = false;
                    // Caught through VisibleChanged, since the progress window is hidden again by
                    // the time the download returns.
                    progress.VisibleChanged += (o, e) => shown |= progress.Visible;
                    DateTime from = DateTime.Now.AddSeconds(-1);     // the rows' times are whole seconds

                    string[] m = recordAndDownload(s, 40, tempCsv());
                    int n = s.Device.RecordCount;
                    Assert.True(shown, "the progress window shows while the chunks arrive");
                    Assert.False(progress.Visible);
                    Assert.Equal(n + " of " + n + " records", Ui.Get<Label>(progress, "lblRecordCount").Text);
                    // Rows start after seven header lines, the first of which holds the record
                    // count.
                    Assert.Equal("Log record count: " + n, m[0]);
                    Assert.Equal(new[] { "Log datum: 0.00 m", "Log type: Distance Interval (Distance Mode)", "Log interval: 0.25 m", "Time,Depth(m)" }, m.Skip(3).Take(4));
                    Assert.Equal(n, m.Length - 7);

                    // one mark of the interval per row, down and up between the first and last mark above the turn,
                    // the mark repeated where the line turned
                    double[] d = depths(m.Skip(7));
                    // Neighbouring depths differ by one mark (0.25 m) or repeat a mark. Repeats
                    // occur at the turn, where 2.0 is crossed going down and then going up, and at
                    // the top, where 0.25 is crossed going up and then going down.
                    Assert.Equal(new[] { -0.25, 0, 0.25 }, d.Skip(1).Select((x, i) => Math.Round(x - d[i], 9)).Distinct().OrderBy(x => x));
                    // The line reaches 0 at the top but never goes above it, so the 0 mark is
                    // never crossed and 0.25 is the shallowest row.
                    Assert.Equal(new[] { 0.25, 2.0 }, new[] { d.Min(), d.Max() });
                    DateTime[] times = m.Skip(7).Select(r => DateTime.Parse(r.Split(',')[0])).ToArray();
                    // Every time must lie between the start (one second back) and now, and the
                    // times must not go backwards.
                    Assert.All(times, t => Assert.InRange(t, from, DateTime.Now));
                    Assert.Equal(times.OrderBy(t => t), times);

                    string[] ft = downloadInFeet(s);
                    Assert.Equal(m[0], ft[0]);
                    // The interval line converts 0.25 m to feet (0.8202099…), formatted by
                    // string.Format in the current culture.
                    Assert.Equal(string.Format("Log interval: {0} ft", 0.25 / 0.3048), ft[5]);
                    Assert.Equal("Time,Depth(ft)", ft[6]);
                    assertFeet(m, ft, 7);
                }
            });
        }

        [Fact]
        public void DownloadTimeLogInMetresAndFeet()
        {
            Ui.Run(() =>
            {
                // Default session: 30 m/min, so 0.5 m passes each second.
                using (Session s = new Session())
                {
                    s.Connect();
                    setup(s, f =>
                    {
                        // Time mode at a 1 s interval; four records take about four seconds.
                        Ui.Get<RadioButton>(f, "rbLogTime").Checked = true;
                        Ui.Get<TextBox>(f, "tbLogTimeInterval").Text = "1";
                    });

                    string[] m = recordAndDownload(s, 4, tempCsv());
                    int n = s.Device.RecordCount;
                    Assert.Equal("Log record count: " + n, m[0]);
                    // In time mode the rows start after nine header lines.
                    Assert.Equal(new[] { "Log type: Time Interval (Time Mode)", "Log interval: 1 s", "Stop period: 0 s", "Logging Position: 1 s", "Time from Timestamp(s),Depth(m)" }, m.Skip(4).Take(5));
                    Assert.Equal(n, m.Length - 9);
                    // seconds from the timestamp, from the logging position by the interval; the line runs 0.5 m a second
                    Assert.Equal(Enumerable.Range(1, n).Select(i => i.ToString()), m.Skip(9).Select(r => r.Split(',')[0]));
                    double[] d = depths(m.Skip(9));
                    // Each step is 0.5 m within 0.1 m, allowing for the timing of the simulation
                    // steps.
                    Assert.All(d.Skip(1).Select((x, i) => x - d[i]), st => Assert.InRange(st, 0.4, 0.6));

                    string[] ft = downloadInFeet(s);
                    Assert.Equal("Time from Timestamp(s),Depth(ft)", ft[8]);
                    // Under de-DE the depths must still use a decimal point in both files.
                    assertFeet(m, ft, 9);
                }
            }, "de-DE");
        }

        [Fact]
        public void ClearLogEmptiesTheDevice()
        {
            Ui.Run(() =>
            {
                // A fast line, so three records come within about a second.
                using (Session s = new Session(speed: 300, turn: 20))
                {
                    s.Connect();
                    Ui.Click(s.Form, "buttonLogRecord");
                    Ui.WaitFor(() => s.Device.RecordCount >= 3, "records");
                    Ui.Answer("download the log now", DialogResult.No);
                    Ui.Click(s.Form, "buttonLogStop");
                    Ui.WaitFor(() => enabled(s, "clearLogToolStripMenuItem"), "Clear Log");
                    int kept = s.Device.RecordCount;

                    Ui.Answer("clear the log", DialogResult.No);
                    Ui.Click(s.Form, "clearLogToolStripMenuItem");
                    // 700 ms covers a 500 ms periodic report, so a clear, had it been sent, would
                    // show in the count.
                    Ui.Pump(700);
                    Assert.Equal(kept, s.Device.RecordCount);

                    Ui.Answer("clear the log", DialogResult.Yes);
                    Ui.Click(s.Form, "clearLogToolStripMenuItem");
                    // Once the log is empty, Download and Clear must be disabled and the count
                    // label must read 0.
                    Ui.WaitFor(() => s.Device.RecordCount == 0, "the log to clear");
                    Ui.WaitFor(() => !enabled(s, "downloadLogToolStripMenuItem") && !enabled(s, "clearLogToolStripMenuItem"), "them to disable");
                    Assert.Equal("0", s.Label("lblLogRecordCount"));
                    Assert.Contains("Log cleared", s.Output);
                }
            });
        }
    }
}
