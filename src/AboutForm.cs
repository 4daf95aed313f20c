/*
 * Shows the program name and a caller-supplied version in a fixed dialog. Double-clicking the
 * version calls back into the owning MainForm, and OK closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class AboutForm : Form
    {
        /// <summary>
        /// Used without a null check by the version double-click handler.
        /// </summary>
        private MainForm ownerForm;

        public AboutForm(MainForm owner, string version)
        {
            InitializeComponent();
            ownerForm = owner;
            lblVersion.Text = "Version " + version;
        }

        private void lblVersion_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the version reveals the hidden Master Setup menu item.
            ownerForm.showMasterSettingMenuItem();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Escape also clicks this button, because it is both AcceptButton and CancelButton.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
