/*
 * Drives the real main window inside Ui.Run, against either a Session backed by WdtSimulator or
 * FakeDevice, a loopback listener that writes hand-built frames. Each test connects through the
 * Connection menu and registers answers for the message boxes it expects. It then polls the event
 * output, status labels and menu states with Ui.WaitFor, because socket data reaches the window
 * only after the click has returned. Session covers the normal handshake and live data. FakeDevice
 * covers bad trailers, split reads, hang-ups and the charging and evaluation flags. Both point the
 * process-wide BLUETOOTH_DEVICES variable at their own port, so the most recent Session or
 * FakeDevice decides where Connect goes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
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
                    // Before any Connect click, only Connect is enabled; the setup items and the
                    // log and manual record groups stay off.
                    Assert.Equal("Disconnected", Ui.Get<ToolStripStatusLabel>(s.Form, "toolStripConnectionStatusLabel").Text);
                    Assert.True(Ui.Get<ToolStripMenuItem>(s.Form, "connectToolStripMenuItem").Enabled);
                    foreach (string item in new[] { "disconnectToolStripMenuItem", "depthTrackerSetupToolStripMenuItem", "calibrationSetupToolStripMenuItem", "masterSetupToolStripMenuItem" })
                    {
                        // The item name is passed as the assertion message, so a failure says
                        // which menu item was wrongly enabled.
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
                    // Connect() answers Take Control with Yes by default, so control is held and
                    // the log file group becomes usable.
                    Assert.Contains("Control acquired", s.Output);
                    Assert.True(Ui.Get<GroupBox>(s.Form, "groupBoxLogFile").Enabled);
                    // Waits until the simulator reports that its clock was set, which follows
                    // acquiring control, before the disconnect is clicked.
                    Ui.WaitFor(() => s.Device.IsTimeSet, "the device clock to be set");

                    Ui.Click(s.Form, "disconnectToolStripMenuItem");
                    // The disconnect completes after the click returns, so the output is polled
                    // before the menu and group states are checked.
                    Ui.WaitFor(() => s.Output.Contains("Disconnected from WDT-SIM"), "the disconnection");
                    Assert.True(Ui.Get<ToolStripMenuItem>(s.Form, "connectToolStripMenuItem").Enabled);
                    Assert.False(Ui.Get<GroupBox>(s.Form, "groupBoxLogFile").Enabled);
                }
            });
        }

        [Fact]
        public void ConnectReportsMissingAdapterAndUnreachableDevice()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    // The current value is kept so it can be restored right after the click. With
                    // the variable unset, the program reports no Bluetooth adapter and never opens
                    // the device list, as the two asserts check.
                    string devices = Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES");
                    Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", null);
                    // The answer is registered before the click that raises the message box.
                    Ui.Answer("No bluetooth adapter found", DialogResult.OK);
                    Ui.Click(s.Form, "connectToolStripMenuItem");
                    Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", devices);
                    Assert.True(Ui.SeenText("No bluetooth adapter found"));
                    Assert.False(Ui.SeenText("Select Bluetooth Device"));

                    // A port nobody listens on: the connection is refused.
                    Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", "WDT-SIM=127.0.0.1:" + Session.FreePort());
                    // PickDevice is registered again because this time the device list does open.
                    // The refused connection then leaves the window disconnected with Connect
                    // still enabled.
                    Session.PickDevice();
                    Ui.Click(s.Form, "connectToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Failed to connect to"), "the failure");
                    Assert.Contains("please try again...", s.Output);
                    Assert.Equal("Disconnected", status(s.Form, "toolStripConnectionStatusLabel"));
                    Assert.True(enabled(s.Form, "connectToolStripMenuItem"));
                }
            });
        }

        [Fact]
        public void HandshakeAnswersAuthOffersFirmwareAndRefusesOtherProtocols()
        {
            Ui.Run(() =>
            {
                // Firmware 3, against the default of 4 in Session, makes the program report an
                // available update. The No answer declines it, and the link stays up.
                using (Session s = new Session(firmware: 3))
                {
                    Ui.Answer("New WDT™ firmware available", DialogResult.No);
                    s.Connect(false);
                    // The device sends data only once its auth request has been answered.
                    Ui.WaitFor(() => s.Label("labelDepth") != "0.00", "depth data");
                    Assert.Contains("firmware update available", s.Output);
                    Assert.True(Ui.SeenText("New WDT™ firmware available"));
                    Assert.Equal("Connected", status(s.Form, "toolStripConnectionStatusLabel"));
                }
                // Protocols 2 and 4 lie on either side of 3, the default Session protocol. Each
                // must be refused with its own wording, and the link closed.
                foreach (ushort protocol in new ushort[] { 2, 4 })
                {
                    using (Session s = new Session(protocol: protocol))
                    {
                        // 2 gives "older" and 4 gives "newer", matching the words in the output
                        // line and in the message box.
                        string age = protocol < 3 ? "older" : "newer";
                        Ui.Answer(age + " communication protocol version", DialogResult.No);
                        s.Connect(false);
                        Ui.WaitFor(() => s.Output.Contains("Disconnected from WDT-SIM"), "the disconnection");
                        Assert.Contains("incompatible protocol version, WDT™ is running firmware with " + age + " communication protocol", s.Output);
                        Assert.True(Ui.SeenText("running firmware with " + age + " communication protocol version"), age);
                    }
                }
            });
        }

        [Fact]
        public void LiveDisplayFollowsDeviceAndWarnsOnDatumApproach()
        {
            Ui.Run(() =>
            {
                // The simulated line goes down to 8 m and back at 300 m/min, so it soon passes the
                // 5 m alarm distance on the way up.
                using (Session s = new Session(speed: 300, turn: 8))
                {
                    s.Connect(false);
                    // TrimStart ignores the sign, because the speed shows as negative while the
                    // line comes up.
                    Ui.WaitFor(() => s.Label("labelLineSpeed").TrimStart('-') == "300.00", "the line speed");
                    Ui.WaitFor(() => double.Parse(s.Label("labelDepth")) > 0 && double.Parse(s.Label("labelDepth")) <= 8, "the depth");
                    // 82% and 25.0 C are the battery and temperature readings the simulator sends
                    // in this setup.
                    Assert.Equal("82%", status(s.Form, "toolStripBatteryPercentLabel"));
                    Assert.Equal("25.0 C", status(s.Form, "toolStripTemperatureValueLabel"));
                    // Firmware 4 is the default here, so no update is offered.
                    Assert.DoesNotContain("firmware update available", s.Output);

                    // 5 m alarm distance: the warning comes as the line comes up through it.
                    Ui.WaitFor(() => s.Output.Contains("Warning Approaching Datum, Slow Down!!"), "the datum warning");
                    // By the time the warning shows, the line is rising, so the displayed speed
                    // carries a minus sign.
                    Assert.StartsWith("-", s.Label("labelLineSpeed"));
                }
            });
        }

        [Fact]
        public void AcquireAndReleaseControl()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Connect(false);
                    // Answering No to Take Control leaves control to be acquired later through its
                    // menu item. Until then, the log file group stays disabled.
                    Ui.WaitFor(() => enabled(s.Form, "acquireControlToolStripMenuItem"), "control to be offered");
                    Assert.False(enabled(s.Form, "groupBoxLogFile"));

                    // Yes to the confirmation requests control; success shows as the time
                    // synchronized line in the output.
                    Ui.Answer("Proceed to aqcuire control", DialogResult.Yes);
                    Ui.Click(s.Form, "acquireControlToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("WDT™ time synchronized"), "control");
                    Assert.Contains("Control acquired", s.Output);
                    Assert.True(enabled(s.Form, "groupBoxLogFile"));
                    Assert.True(enabled(s.Form, "releaseControlToolStripMenuItem"));
                    Ui.WaitFor(() => s.Device.IsTimeSet, "the device clock to be set");
                    // now is the current UTC time in milliseconds since the Unix epoch. The clock
                    // value the device received must fall within the 5 s before it.
                    double now = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    Assert.InRange((double)s.Device.LastTimeSetUtcMs, now - 5000, now);

                    // Release mirrors acquire: after confirmation, the controls that came with
                    // control are disabled again.
                    Ui.Answer("Proceed to release control", DialogResult.Yes);
                    Ui.Click(s.Form, "releaseControlToolStripMenuItem");
                    Ui.WaitFor(() => s.Output.Contains("Control released"), "the release");
                    Assert.False(enabled(s.Form, "groupBoxLogFile"));
                    Assert.False(enabled(s.Form, "releaseControlToolStripMenuItem"));
                }
            });
        }

        [Fact]
        public void CommandMessageFraming()
        {
            // A frame is 0xAA, a length byte counting the command byte plus payload, the command
            // byte, the payload and 0x55. No payload gives length 1 and 4 bytes in all; three
            // payload bytes give length 4 and 7 bytes.
            Assert.Equal(new byte[] { 0xAA, 0x01, 0x83, 0x55 }, new CommandMessage(CommandMessage.Command.CURRENT_DEPTH_REQ).Packet);
            Assert.Equal(new byte[] { 0xAA, 0x04, 0x84, 1, 2, 3, 0x55 }, new CommandMessage(CommandMessage.Command.SET_DATE_TIME, new byte[] { 1, 2, 3 }).Packet);
        }

        [Fact]
        public void ReceiveFramingDropsBadTrailerAndEndsWhenDeviceCloses()
        {
            Ui.Run(() =>
            {
                using (FakeDevice d = new FakeDevice())
                {
                    d.Connect();
                    // The 0x56 trailer makes the program drop the whole frame, so its speed of
                    // 20000 never raises the speed warning checked below.
                    d.Send(FakeDevice.Periodic(0, speed: 20000), 0x56);     // would warn of the speed if taken
                    // A Periodic payload is 20 bytes, so the frame is 23. Split 8 writes 0xAA, the
                    // length and six payload bytes, pauses, then writes the other 15 bytes.
                    d.Send(FakeDevice.Periodic(0, mv: 3465), split: 8);   // its payload comes in two reads
                    // 3465 mv shows as 50%, which tells the good frame apart from the dropped one
                    // with its default mv.
                    Ui.WaitFor(() => status(d.Form, "toolStripBatteryPercentLabel") == "50%", "the good frame");
                    Assert.DoesNotContain("Maximum speed exceeded", d.Output);

                    // A zero-length read ends the link at once, well before the 2 s read timeout.
                    d.Hangup();
                    // The 1500 ms limit is what shows that the link ended on the empty read rather
                    // than on the read timeout.
                    Ui.WaitFor(() => d.Output.Contains("Disconnected from WDT-SIM"), "the end of the link", 1500);
                }
            });
        }

        [Fact]
        public void PeriodicDataWarnings()
        {
            Ui.Run(() =>
            {
                using (FakeDevice d = new FakeDevice())
                {
                    d.Connect();
                    // At the limits nothing warns.
                    d.Send(FakeDevice.Periodic(0, speed: 15000, mv: 3465, temp: 60000));
                    Ui.WaitFor(() => status(d.Form, "toolStripBatteryPercentLabel") == "50%", "the first frame");
                    Assert.DoesNotContain("Warning", d.Output);

                    // Speed and temperature each pass their limit by one, and flags 0x40 brings
                    // the battery warning and turns the percentage label red.
                    d.Send(FakeDevice.Periodic(0x40, speed: 15001, mv: 3465, temp: 60001));
                    Ui.WaitFor(() => d.Output.Contains("Battery Low"), "the battery warning");
                    Assert.Equal(Color.Red, Ui.Get<ToolStripStatusLabel>(d.Form, "toolStripBatteryPercentLabel").ForeColor);
                    Assert.Contains("Maximum speed exceeded", d.Output);
                    Assert.Contains("Temperature is beyond operating range", d.Output);

                    // Each flags value must set the battery state label to its text. After the
                    // three states, the could-not-charge message must have been printed.
                    foreach (var state in new[] { Tuple.Create(0x38, "Charging"), Tuple.Create(0x30, "Fully Charged"), Tuple.Create(0x10, "Charging Disabled") })
                    {
                        d.Send(FakeDevice.Periodic((byte)state.Item1));
                        Ui.WaitFor(() => status(d.Form, "toolStripBatteryStateLabel") == state.Item2, state.Item2);
                    }
                    Assert.Contains("could not charge it's battery", d.Output);

                    // The other charging message shows once per connection, so it needs a new one.
                    d.Hangup();
                    Ui.WaitFor(() => d.Output.Contains("Disconnected from WDT-SIM"), "the disconnection");
                    // FakeDevice.Connect closes the old client, accepts the new link and sends the
                    // auth request again, so the once-per-connection message can show again.
                    d.Connect();
                    // Flags 0x28 gives the charging temperature message and shows Charging
                    // Disabled in the state label.
                    d.Send(FakeDevice.Periodic(0x28));
                    Ui.WaitFor(() => d.Output.Contains("outside charging condition requirement"), "the charging temperature message");
                    Assert.Equal("Charging Disabled", status(d.Form, "toolStripBatteryStateLabel"));

                    // Evaluation expired while in control: the controls go off.
                    byte[] tokenAck = new byte[39];
                    // A 39-byte payload with 0x02 first and zeros after it is taken as the token
                    // reply, and it grants control.
                    tokenAck[0] = 0x02;
                    d.Send(tokenAck);
                    Ui.WaitFor(() => enabled(d.Form, "groupBoxLogFile"), "control");
                    // Flags 0x80 while control is held makes the program report the expired
                    // evaluation and turn the log file group off.
                    d.Send(FakeDevice.Periodic(0x80));
                    Ui.WaitFor(() => d.Output.Contains("Evaluation expired"), "the evaluation warning");
                    Assert.False(enabled(d.Form, "groupBoxLogFile"));
                }
            });
        }

        /// <summary>
        /// Internal rather than private so that FakeDevice can read status labels through
        /// LinkTests.status.
        /// </summary>
        internal static string status(Form form, string field)
        {
            return Ui.Get<ToolStripStatusLabel>(form, field).Text;
        }

        private static bool enabled(Form form, string field)
        {
            // Menu items are ToolStripItems, not Controls, so the field is fetched as object and
            // Enabled is read from whichever type it is. Any other type fails the cast.
            object item = Ui.Get<object>(form, field);
            return item is Control ? ((Control)item).Enabled : ((ToolStripItem)item).Enabled;
        }
    }

    // ========================================================================================================================
    /// <summary>
    /// Plays the device's side of the socket, for states the stand-in never reaches: a listener that
    /// BLUETOOTH_DEVICES points at, and a real MainForm, shown. Use inside <c>Ui.Run</c>.
    /// </summary>
    // ========================================================================================================================
    class FakeDevice : IDisposable
    {
        /// <summary>
        /// Bound to a free loopback port; the constructor starts it and points BLUETOOTH_DEVICES at
        /// the port it actually got.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, Session.FreePort());
        /// <summary>
        /// The one accepted link at a time; Connect replaces it, and Dispose closes it.
        /// </summary>
        private TcpClient client;
        public readonly MainForm Form;

        public FakeDevice()
        {
            listener.Start();
            Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", "WDT-SIM=127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Form = new MainForm();
            Form.Show();
        }

        public string Output
        {
            get { return Ui.Get<RichTextBox>(Form, "richTextBoxMessageOutput").Text; }
        }

        /// <summary>Connection > Connect; accepts the link and sends the auth request (protocol 3, firmware 4).</summary>
        public void Connect()
        {
            // The accept starts before the click, so the listener is already waiting when the
            // program connects; the test then polls for it instead of blocking.
            Task<TcpClient> accept = Task.Run(() => listener.AcceptTcpClient());
            Session.PickDevice();
            Ui.Click(Form, "connectToolStripMenuItem");
            Ui.WaitFor(() => accept.IsCompleted, "the link");
            // A link left from an earlier Connect is closed before the new one takes its place.
            if (client != null)
            {
                client.Close();
            }
            client = accept.Result;
            // The program answers this auth request before the device sends data; Send wraps it in
            // 0xAA, a length byte and the trailer.
            Send(new byte[] { 0x0c, 0, 0, 3, 0, 4, 0 });
            Ui.WaitFor(() => LinkTests.status(Form, "toolStripConnectionStatusLabel") == "Connected", "the connection");
        }

        /// <summary>Sends one frame: 0xAA, length, payload (message id first), trailer; split > 0 pauses after that many bytes.</summary>
        public void Send(byte[] payload, byte trailer = 0x55, int split = 0)
        {
            // The length byte is payload.Length cast to byte, so a payload above 255 bytes would
            // wrap modulo 256.
            byte[] frame = new byte[] { 0xAA, (byte)payload.Length }.Concat(payload).Concat(new[] { trailer }).ToArray();
            if (split > 0)
            {
                // The pause lets the program read the first part on its own before the rest
                // arrives.
                client.GetStream().Write(frame, 0, split);
                Thread.Sleep(300);
            }
            // With split 0, this writes the whole frame in one call; otherwise it writes the bytes
            // from split to the end.
            client.GetStream().Write(frame, split, frame.Length - split);
        }

        /// <summary>The payload of a 0x01 periodic data message at depth 0.</summary>
        public static byte[] Periodic(byte flags, short speed = 0, short mv = 3900, int temp = 25000)
        {
            // After the id and flags come a 4-byte depth of 0, 2-byte speed, 2-byte mv, two zero
            // bytes, a 4-byte temperature and four zero bytes. That makes 20 bytes, in the byte
            // order BitConverter uses on this machine.
            return new byte[] { 0x01, flags }.Concat(BitConverter.GetBytes(0)).Concat(BitConverter.GetBytes(speed))
                .Concat(BitConverter.GetBytes(mv)).Concat(BitConverter.GetBytes((ushort)0))
                .Concat(BitConverter.GetBytes(temp)).Concat(BitConverter.GetBytes(0u)).ToArray();
        }

        /// <summary>Closes the device's sending side, so the program's next read returns no bytes.</summary>
        public void Hangup()
        {
            // Only sending is shut down, so the socket itself stays open until Dispose closes it.
            client.Client.Shutdown(SocketShutdown.Send);
        }

        public void Dispose()
        {
            // The form closes first, ending the program's side of the link before the socket and
            // listener go.
            Form.Close();
            if (client != null)
            {
                client.Close();
            }
            listener.Stop();
        }
    }
}
