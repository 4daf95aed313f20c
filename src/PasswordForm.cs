/*
 * Password prompt: OK copies the text box into EnteredPassword and closes with DialogResult.OK,
 * while Cancel closes with DialogResult.Cancel. The instance is shown again for each prompt.
 */
using System;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class PasswordForm : Form
    {
        public string EnteredPassword { get; private set; }

        public PasswordForm()
        {
            InitializeComponent();
            EnteredPassword = "";
        }

        public void setTitle(string title)
        {
            this.Text = title;
        }

        private void PasswordForm_VisibleChanged(object sender, EventArgs e)
        {
            // The same instance is reused, so the previous password is cleared each time the form
            // is shown.
            if (this.Visible)
            {
                tbPassword.Text = "";
                this.ActiveControl = tbPassword;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Copied before Close so the value survives the text box being cleared the next time
            // the form is shown.
            EnteredPassword = tbPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // EnteredPassword keeps whatever an earlier OK stored, so only an OK result means it
            // holds the current entry.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
