// ========================================================================================================================
// Stand-in for 32feet.NET's device selection dialog: a small modal list of the BLUETOOTH_DEVICES entries
// with OK and Cancel.
// ========================================================================================================================
using System;
using System.Windows.Forms;
using InTheHand.Net.Sockets;

namespace InTheHand.Windows.Forms
{
    /// <summary>
    /// Shows a fixed-size modal list built once, at construction, from the BLUETOOTH_DEVICES
    /// entries. OK stays disabled until an entry is selected and only then sets SelectedDevice;
    /// Cancel leaves it null.
    /// </summary>
    public class SelectBluetoothDeviceDialog : Form
    {
        private ListBox listDevices = new ListBox();
        private Button btnOk = new Button();
        private Button btnCancel = new Button();

        public BluetoothDeviceInfo SelectedDevice { get; private set; }

        public SelectBluetoothDeviceDialog()
        {
            Text = "Select Bluetooth Device";
            ClientSize = new System.Drawing.Size(260, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            listDevices.SetBounds(10, 10, 240, 140);
            foreach (BluetoothDeviceInfo device in BluetoothDeviceInfo.fromEnvironment())
            {
                listDevices.Items.Add(device);
            }
            listDevices.SelectedIndexChanged += (s, e) => btnOk.Enabled = listDevices.SelectedItem != null;

            btnOk.Text = "OK";
            btnOk.Enabled = false;
            btnOk.SetBounds(94, 160, 75, 25);
            btnOk.Click += (s, e) =>
            {
                SelectedDevice = (BluetoothDeviceInfo)listDevices.SelectedItem;
                DialogResult = DialogResult.OK;
            };

            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(175, 160, 75, 25);

            Controls.AddRange(new Control[] { listDevices, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
