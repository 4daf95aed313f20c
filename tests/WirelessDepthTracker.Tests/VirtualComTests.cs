/*
 * Checks the depth relay from start to finish by connecting through the Virtual COM dialog, then
 * sending one-character commands from the peer end of the pair. After each command, the test runs
 * the form's data handler directly and reads the reply at the peer. Each reply is checked against
 * the form's labels, log buttons and menu state. The serial port the program opened is read from
 * its private field and shared between connectRelay and ask, so connectRelay must run before any
 * ask.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace WirelessDepthTracker.Tests
{
    // ========================================================================================================================
    /// <summary>
    /// Connection > Connect to Virtual COM: the depth relay over the stubs/vcom pty pair (/dev/ttyS90 for the program,
    /// /tmp/vcom-peer for the other program). Mono never raises DataReceived, so each command is written at the peer
    /// and then handed to onVirtualComDataReceived with the port the program opened, off the UI thread as DataReceived runs.
    /// </summary>
    // ========================================================================================================================
    public class VirtualComTests
    {
        /// <summary>
        /// connectRelay requires this name to appear in the port list, and the output lines
        /// "Connected to" and "Disconnected from" are matched against it.
        /// </summary>
        private const string Port = "/dev/ttyS90";
        private const string Peer = "/tmp/vcom-peer";

        /// <summary>Under a culture with a decimal comma, so the replies must keep the point.</summary>
        [Fact]
        public void RelayConnectsAnswersDepthRecordsAndDisconnects()
        {
            // Under de-DE, the label text is parsed with the current culture while the reply is
            // parsed invariantly, so a reply written with a comma would fail the regex.
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    string notice = null;
                    Form noticeForm = Ui.Get<Form>(s.Form, "serialSearchNotificationForm");
                    // The notice is gone again by the time connectRelay returns, so its text is
                    // captured at the moment it becomes visible.
                    noticeForm.VisibleChanged += (o, e) => { if (noticeForm.Visible) notice = Ui.Get<Label>(noticeForm, "lblSearching").Text; };
                    SerialPort port = connectRelay(s);
                    Assert.Equal("Searching for available serial ports...", notice);
                    Assert.False(noticeForm.Visible, "the search notice is still shown");
                    ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(s.Form, "connectToVirtualCOMToolStripMenuItem");
                    Assert.True(item.Checked);

                    using (SerialPort peer = openPeer())
                    {
                        string label = s.Label("labelDepth");
                        // A reply such as "D:12.34500,L:-0.50000,U:M " matches: five decimals
                        // after a point and a trailing space.
                        Match m = Regex.Match(ask(s, port, peer, 'D'), @"^D:(-?\d+\.\d{5}),L:-?\d+\.\d{5},U:M $");
                        Assert.True(m.Success, "D reply format");
                        double depth = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                        // The depth is compared within 0.01 rather than exactly.
                        Assert.True(Math.Abs(depth - double.Parse(label)) < 0.01, depth + " vs " + label);

                        Assert.Equal("R", ask(s, port, peer, 'R'));
                        // Recording starts after the reply arrives, so the log line is awaited by
                        // pumping events.
                        Ui.WaitFor(() => s.Output.Contains("Log recording started"), "the device to start the log");
                        Assert.True(Ui.Get<Button>(s.Form, "buttonLogStop").Enabled);
                        Assert.Equal("S", ask(s, port, peer, 'S'));
                        Assert.Contains("Log recording stopped", s.Output);
                        Assert.True(Ui.Get<Button>(s.Form, "buttonLogRecord").Enabled);
                    }

                    // Clicking the checked item again disconnects the relay.
                    Ui.Click(s.Form, "connectToVirtualCOMToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from " + Port), "the relay to disconnect");
                    Assert.False(item.Checked);
                    Assert.False(port.IsOpen);
                }
            }, "de-DE");
        }

        [Fact]
        public void RelayRefusesDisabledCommandsAndEndsWithControl()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect();
                    SerialPort port = connectRelay(s);
                    using (SerialPort peer = openPeer())
                    {
                        // S before any recording gets N, and a second R while recording also gets
                        // N.
                        Assert.Equal("N", ask(s, port, peer, 'S'));
                        Assert.Equal("R", ask(s, port, peer, 'R'));
                        Ui.WaitFor(() => s.Output.Contains("Log recording started"), "the device to start the log");
                        Assert.Equal("N", ask(s, port, peer, 'R'));
                    }

                    // The answer must be registered before the click; otherwise the timer would
                    // cancel the confirmation dialog.
                    Ui.Answer("Proceed to release control", DialogResult.Yes);
                    Ui.Click(s.Form, "releaseControlToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from " + Port), "the relay to end with control");
                    Assert.False(Ui.Get<ToolStripMenuItem>(s.Form, "connectToVirtualCOMToolStripMenuItem").Checked);
                    Assert.False(port.IsOpen);
                }
            });
        }

        /// <summary>Connect to Virtual COM, picks the pair's port and returns the port the program opened.</summary>
        private static SerialPort connectRelay(Session s)
        {
            // Fails fast with setup instructions when the pty pair or the preload library is
            // absent.
            Assert.True(File.Exists(Port) && File.Exists(Peer) && (Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("vcom"),
                "virtual COM pair not running: run the tests with LD_PRELOAD=\"$(stubs/vcom/vcom.sh start)\" as .ci/run does");
            List<string> ports = null;
            // The no-op answer marks the notice as handled, so the timer leaves it open instead of
            // setting Cancel on it.
            Ui.On<SerialSearchNotificationForm>(f => { });  // no buttons: the user waits for the program to close it
            Ui.On<SelectVirtualComForm>(f =>
            {
                ListBox list = Ui.Get<ListBox>(f, "lbPorts");
                ports = list.Items.Cast<string>().ToList();
                list.SelectedItem = Port;
                // When the port is missing, Cancel closes the dialog, and the assert below reports
                // what was listed.
                Ui.Click(f, ports.Contains(Port) ? "btnOk" : "btnCancel");
            });
            Ui.Click(s.Form, "connectToVirtualCOMToolStripMenuItem");
            // ports is set inside the dialog callback on this thread, so pumping events is what
            // lets it arrive.
            Ui.WaitFor(() => ports != null, "the port list");
            Assert.True(ports.Contains(Port), Port + " not listed (" + string.Join(", ", ports) + "): is LD_PRELOAD the vcom library?");
            Ui.WaitFor(() => s.Output.Contains("Connected to " + Port), "the relay to connect");
            SerialPort port = Ui.Get<SerialPort>(s.Form, "serialPort");
            port.ReadTimeout = 2000;
            // Drops any bytes left from earlier traffic, so the first ask reads only its own
            // reply.
            port.DiscardInBuffer();
            return port;
        }

        private static SerialPort openPeer()
        {
            SerialPort peer = new SerialPort(Peer) { ReadTimeout = 2000 };
            peer.Open();
            peer.DiscardInBuffer();
            return peer;
        }

        /// <summary>Writes a command at the peer, lets the program handle it and reads the reply (D's ends with a space).</summary>
        private static string ask(Session s, SerialPort port, SerialPort peer, char command)
        {
            peer.Write(command.ToString());
            // The handler runs on the thread pool as DataReceived would, with null event args.
            // WaitFor keeps pumping so any work it sends to the UI thread can finish, and Wait
            // rethrows its exception.
            Task handler = Task.Run(() => s.Form.onVirtualComDataReceived(port, null));
            Ui.WaitFor(() => handler.IsCompleted, "the handler");
            handler.Wait();
            Ui.WaitFor(() => peer.BytesToRead > 0, "the reply to " + command);
            // Every reply is one character except D's, which is read byte by byte up to its
            // trailing space. Each ReadByte times out after 2000 ms.
            string reply = ((char)peer.ReadByte()).ToString();
            while (reply.StartsWith("D") && !reply.EndsWith(" "))
            {
                reply += (char)peer.ReadByte();
            }
            return reply;
        }
    }
}
