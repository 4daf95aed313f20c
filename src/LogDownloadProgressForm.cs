using System;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class LogDownloadProgressForm : Form
    {
        private MainForm ownerForm;
        private uint totalRecordCount;

        public LogDownloadProgressForm(MainForm owner)
        {
            InitializeComponent();
            ownerForm = owner;
            totalRecordCount = 0;
        }

        public void setFileNameLabel(string fileName)
        {
            lblFileName.Text = fileName;
        }

        /// <summary>
        /// Starts a new download of total records: the bar and the count go back to 0.
        /// </summary>
        public void resetRecordCounts(uint total)
        {
            totalRecordCount = total;
            progressBarDownload.Value = 0;
            progressBarDownload.Maximum = (int)total;
            lblRecordCount.Text = String.Format("0 of {0} records", totalRecordCount);
        }

        public void updateDownloadedRecordCount(uint downloaded)
        {
            progressBarDownload.Value = (int)downloaded;
            lblRecordCount.Text = String.Format("{0} of {1} records", downloaded, totalRecordCount);
        }

        private void LogDownloadProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // MainForm reuses this instance, so a close by the user only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
