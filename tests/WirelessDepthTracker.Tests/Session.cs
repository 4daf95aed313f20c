using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using InTheHand.Windows.Forms;
using WdtDevice;

namespace WirelessDepthTracker.Tests
{
    // ========================================================================================================================
    /// <summary>
    /// The device stand-in on a free loopback port, BLUETOOTH_DEVICES pointing at it, and the program's main
    /// window created and shown as Program starts it. Use inside <c>Ui.Run</c>.
    /// </summary>
    // ========================================================================================================================
    class Session : IDisposable
    {
        public readonly WdtSimulator Device;
        public readonly MainForm Form;

        public Session(ushort firmware = 4, ushort protocol = 3, double speed = 30, double turn = 10)
        {
            int port = FreePort();
            Device = new WdtSimulator(port, firmware, protocol, speed, turn);
            Device.Start();
            Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", "WDT-SIM=127.0.0.1:" + port);
            Form = new MainForm();
            Form.Show();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The main window's event output.</summary>
        public string Output
        {
            get { return Ui.Get<RichTextBox>(Form, "richTextBoxMessageOutput").Text; }
        }

        public string Label(string field)
        {
            return Ui.Get<Label>(Form, field).Text;
        }

        /// <summary>Picks the first device when the Bluetooth device list opens.</summary>
        public static void PickDevice()
        {
            Ui.On<SelectBluetoothDeviceDialog>(d =>
            {
                Ui.Get<ListBox>(d, "listDevices").SelectedIndex = 0;
                Ui.Click(d, "btnOk");
            });
        }

        /// <summary>Connection > Connect, picks the device in the list and answers the control question.</summary>
        public void Connect(bool takeControl = true)
        {
            PickDevice();
            Ui.Answer("Take Control", takeControl ? DialogResult.Yes : DialogResult.No);
            Ui.Click(Form, "connectToolStripMenuItem");
            Ui.WaitFor(() => Output.Contains("Connected to WDT-SIM"), "the connection");
            if (takeControl)
            {
                Ui.WaitFor(() => Output.Contains("WDT™ time synchronized"), "control");
            }
        }

        public void Dispose()
        {
            Form.Close();
            Device.Stop();
        }
    }
}
