namespace WirelessDepthTracker
{
    partial class CalSetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.groupBoxCalibration = new System.Windows.Forms.GroupBox();
            this.btnFactoryDefault = new System.Windows.Forms.Button();
            this.lblNewCalFactorVal = new System.Windows.Forms.Label();
            this.lblNewCalFactor = new System.Windows.Forms.Label();
            this.tbLength = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.lblMeasuredDepthVal = new System.Windows.Forms.Label();
            this.lblMeasuredDepth = new System.Windows.Forms.Label();
            this.lblCurrentCalFactorVal = new System.Windows.Forms.Label();
            this.lblCurrentCalFactor = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSaveDisabledInfo = new System.Windows.Forms.Label();
            this.toolTipCalSetupForm = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxCalibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInstruction
            // 
            this.lblInstruction.Location = new System.Drawing.Point(12, 9);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(376, 30);
            this.lblInstruction.TabIndex = 0;
            this.lblInstruction.Text = "The datum is set to zero. Run the line out a known length, then enter that length" +
    " below and press Save.";
            // 
            // groupBoxCalibration
            // 
            this.groupBoxCalibration.Controls.Add(this.btnFactoryDefault);
            this.groupBoxCalibration.Controls.Add(this.lblNewCalFactorVal);
            this.groupBoxCalibration.Controls.Add(this.lblNewCalFactor);
            this.groupBoxCalibration.Controls.Add(this.tbLength);
            this.groupBoxCalibration.Controls.Add(this.lblLength);
            this.groupBoxCalibration.Controls.Add(this.lblMeasuredDepthVal);
            this.groupBoxCalibration.Controls.Add(this.lblMeasuredDepth);
            this.groupBoxCalibration.Controls.Add(this.lblCurrentCalFactorVal);
            this.groupBoxCalibration.Controls.Add(this.lblCurrentCalFactor);
            this.groupBoxCalibration.Location = new System.Drawing.Point(12, 45);
            this.groupBoxCalibration.Name = "groupBoxCalibration";
            this.groupBoxCalibration.Size = new System.Drawing.Size(376, 130);
            this.groupBoxCalibration.TabIndex = 1;
            this.groupBoxCalibration.TabStop = false;
            this.groupBoxCalibration.Text = "Calibration";
            // 
            // btnFactoryDefault
            // 
            this.btnFactoryDefault.Location = new System.Drawing.Point(266, 95);
            this.btnFactoryDefault.Name = "btnFactoryDefault";
            this.btnFactoryDefault.Size = new System.Drawing.Size(100, 23);
            this.btnFactoryDefault.TabIndex = 8;
            this.btnFactoryDefault.Text = "Factory Default";
            this.btnFactoryDefault.UseVisualStyleBackColor = true;
            this.btnFactoryDefault.Click += new System.EventHandler(this.btnFactoryDefault_Click);
            // 
            // lblNewCalFactorVal
            // 
            this.lblNewCalFactorVal.AutoSize = true;
            this.lblNewCalFactorVal.Location = new System.Drawing.Point(160, 100);
            this.lblNewCalFactorVal.Name = "lblNewCalFactorVal";
            this.lblNewCalFactorVal.Size = new System.Drawing.Size(10, 13);
            this.lblNewCalFactorVal.TabIndex = 7;
            this.lblNewCalFactorVal.Text = "-";
            // 
            // lblNewCalFactor
            // 
            this.lblNewCalFactor.AutoSize = true;
            this.lblNewCalFactor.Location = new System.Drawing.Point(6, 100);
            this.lblNewCalFactor.Name = "lblNewCalFactor";
            this.lblNewCalFactor.Size = new System.Drawing.Size(120, 13);
            this.lblNewCalFactor.TabIndex = 6;
            this.lblNewCalFactor.Text = "New Calibration Factor:";
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(160, 71);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(94, 20);
            this.tbLength.TabIndex = 5;
            this.tbLength.TextChanged += new System.EventHandler(this.tbLength_TextChanged);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(6, 74);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(96, 13);
            this.lblLength.TabIndex = 4;
            this.lblLength.Text = "Actual Length (m):";
            // 
            // lblMeasuredDepthVal
            // 
            this.lblMeasuredDepthVal.AutoSize = true;
            this.lblMeasuredDepthVal.Location = new System.Drawing.Point(160, 48);
            this.lblMeasuredDepthVal.Name = "lblMeasuredDepthVal";
            this.lblMeasuredDepthVal.Size = new System.Drawing.Size(34, 13);
            this.lblMeasuredDepthVal.TabIndex = 3;
            this.lblMeasuredDepthVal.Text = "0.000";
            // 
            // lblMeasuredDepth
            // 
            this.lblMeasuredDepth.AutoSize = true;
            this.lblMeasuredDepth.Location = new System.Drawing.Point(6, 48);
            this.lblMeasuredDepth.Name = "lblMeasuredDepth";
            this.lblMeasuredDepth.Size = new System.Drawing.Size(106, 13);
            this.lblMeasuredDepth.TabIndex = 2;
            this.lblMeasuredDepth.Text = "Measured Depth (m):";
            // 
            // lblCurrentCalFactorVal
            // 
            this.lblCurrentCalFactorVal.AutoSize = true;
            this.lblCurrentCalFactorVal.Location = new System.Drawing.Point(160, 22);
            this.lblCurrentCalFactorVal.Name = "lblCurrentCalFactorVal";
            this.lblCurrentCalFactorVal.Size = new System.Drawing.Size(10, 13);
            this.lblCurrentCalFactorVal.TabIndex = 1;
            this.lblCurrentCalFactorVal.Text = "-";
            // 
            // lblCurrentCalFactor
            // 
            this.lblCurrentCalFactor.AutoSize = true;
            this.lblCurrentCalFactor.Location = new System.Drawing.Point(6, 22);
            this.lblCurrentCalFactor.Name = "lblCurrentCalFactor";
            this.lblCurrentCalFactor.Size = new System.Drawing.Size(133, 13);
            this.lblCurrentCalFactor.TabIndex = 0;
            this.lblCurrentCalFactor.Text = "Current Calibration Factor:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(313, 185);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(232, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSaveDisabledInfo
            // 
            this.lblSaveDisabledInfo.AutoSize = true;
            this.lblSaveDisabledInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveDisabledInfo.ForeColor = System.Drawing.Color.Red;
            this.lblSaveDisabledInfo.Location = new System.Drawing.Point(12, 190);
            this.lblSaveDisabledInfo.Name = "lblSaveDisabledInfo";
            this.lblSaveDisabledInfo.Size = new System.Drawing.Size(214, 13);
            this.lblSaveDisabledInfo.TabIndex = 4;
            this.lblSaveDisabledInfo.Text = "Log Recording in progress, Save is disabled";
            this.lblSaveDisabledInfo.Visible = false;
            // 
            // CalSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.lblSaveDisabledInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBoxCalibration);
            this.Controls.Add(this.lblInstruction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration Setup";
            this.Shown += new System.EventHandler(this.CalSetupForm_Shown);
            this.groupBoxCalibration.ResumeLayout(false);
            this.groupBoxCalibration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.GroupBox groupBoxCalibration;
        private System.Windows.Forms.Label lblCurrentCalFactor;
        private System.Windows.Forms.Label lblCurrentCalFactorVal;
        private System.Windows.Forms.Label lblMeasuredDepth;
        private System.Windows.Forms.Label lblMeasuredDepthVal;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.TextBox tbLength;
        private System.Windows.Forms.Label lblNewCalFactor;
        private System.Windows.Forms.Label lblNewCalFactorVal;
        private System.Windows.Forms.Button btnFactoryDefault;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblSaveDisabledInfo;
        private System.Windows.Forms.ToolTip toolTipCalSetupForm;
    }
}
