namespace WirelessDepthTracker
{
    partial class ChangeFirmwareForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeFirmwareForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbUpgrade = new System.Windows.Forms.ProgressBar();
            this.lblInstructionTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUpdateStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbUpgrade
            // 
            this.pbUpgrade.Location = new System.Drawing.Point(12, 158);
            this.pbUpgrade.Name = "pbUpgrade";
            this.pbUpgrade.Size = new System.Drawing.Size(507, 23);
            this.pbUpgrade.TabIndex = 1;
            // 
            // lblInstructionTitle
            // 
            this.lblInstructionTitle.AutoSize = true;
            this.lblInstructionTitle.Location = new System.Drawing.Point(13, 13);
            this.lblInstructionTitle.Name = "lblInstructionTitle";
            this.lblInstructionTitle.Size = new System.Drawing.Size(227, 13);
            this.lblInstructionTitle.TabIndex = 2;
            this.lblInstructionTitle.Text = "Follow steps below to upgrade WDT Firmware:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(475, 39);
            this.label1.TabIndex = 3;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // lblUpdateStatus
            // 
            this.lblUpdateStatus.Location = new System.Drawing.Point(13, 122);
            this.lblUpdateStatus.Name = "lblUpdateStatus";
            this.lblUpdateStatus.Size = new System.Drawing.Size(507, 23);
            this.lblUpdateStatus.TabIndex = 4;
            this.lblUpdateStatus.Text = "Waiting for WDT to connect..";
            this.lblUpdateStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ChangeFirmwareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 238);
            this.Controls.Add(this.lblUpdateStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInstructionTitle);
            this.Controls.Add(this.pbUpgrade);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeFirmwareForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Firmware";
            this.Shown += new System.EventHandler(this.ChangeFirmwareForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChangeFirmwareForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar pbUpgrade;
        private System.Windows.Forms.Label lblInstructionTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUpdateStatus;
    }
}
