/*
 * Port picker: updatePortList fills the list box, selecting an entry enables OK, and OK stores the
 * chosen name in selectedPortName before closing with DialogResult.OK. Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class SelectVirtualComForm : Form
    {
        private MainForm ownerForm;
        public string selectedPortName { get; private set; }

        public SelectVirtualComForm(MainForm owner)
        {
            InitializeComponent();
            ownerForm = owner;
            selectedPortName = "";
        }

        /// <summary>
        /// Refills the list with the ports found. Nothing is selected afterwards, so OK stays
        /// disabled until the user picks a port.
        /// </summary>
        public void updatePortList(List<string> portNames)
        {
            lbPorts.Items.Clear();
            foreach (string portName in portNames)
            {
                lbPorts.Items.Add(portName);
            }
            btnOk.Enabled = false;
        }

        private void lbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the list is cleared,
            // which keeps OK disabled.
            btnOk.Enabled = (lbPorts.SelectedIndex >= 0);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The cast holds because updatePortList adds only strings.
            selectedPortName = (string)lbPorts.SelectedItem;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // selectedPortName keeps any earlier choice on Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
