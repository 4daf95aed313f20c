namespace WirelessDepthTracker
{
    partial class DtSetupForm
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
            this.groupBoxDatum = new System.Windows.Forms.GroupBox();
            this.cbChangeEncoderDirection = new System.Windows.Forms.CheckBox();
            this.tbDatumAlarm = new System.Windows.Forms.TextBox();
            this.lblDatumAlarmDistance = new System.Windows.Forms.Label();
            this.tbDatum = new System.Windows.Forms.TextBox();
            this.lblDatum = new System.Windows.Forms.Label();
            this.tbIndTimStopPeriod = new System.Windows.Forms.TextBox();
            this.lblIndTimWarning = new System.Windows.Forms.Label();
            this.tbIndDistLogWarning = new System.Windows.Forms.TextBox();
            this.lblIndDistLogWarning = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxDeviceInfo = new System.Windows.Forms.GroupBox();
            this.lblTotalMeters = new System.Windows.Forms.Label();
            this.lblFirmwareVersion = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxLog = new System.Windows.Forms.GroupBox();
            this.tbLogPosition = new System.Windows.Forms.TextBox();
            this.lblLogPosition = new System.Windows.Forms.Label();
            this.lblMaxLogTime = new System.Windows.Forms.Label();
            this.lblMaxLogDistance = new System.Windows.Forms.Label();
            this.tbLogTimeInterval = new System.Windows.Forms.TextBox();
            this.tbLogDistanceInterval = new System.Windows.Forms.TextBox();
            this.lblLogTimeInterval = new System.Windows.Forms.Label();
            this.lblLogDistanceInterval = new System.Windows.Forms.Label();
            this.rbLogTime = new System.Windows.Forms.RadioButton();
            this.rbLogDistance = new System.Windows.Forms.RadioButton();
            this.lblSaveDisabledInfo = new System.Windows.Forms.Label();
            this.toolTipDtSetupForm = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDatum.SuspendLayout();
            this.groupBoxDeviceInfo.SuspendLayout();
            this.groupBoxLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDatum
            // 
            this.groupBoxDatum.Controls.Add(this.cbChangeEncoderDirection);
            this.groupBoxDatum.Controls.Add(this.tbDatumAlarm);
            this.groupBoxDatum.Controls.Add(this.lblDatumAlarmDistance);
            this.groupBoxDatum.Controls.Add(this.tbDatum);
            this.groupBoxDatum.Controls.Add(this.lblDatum);
            this.groupBoxDatum.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDatum.Name = "groupBoxDatum";
            this.groupBoxDatum.Size = new System.Drawing.Size(281, 103);
            this.groupBoxDatum.TabIndex = 0;
            this.groupBoxDatum.TabStop = false;
            this.groupBoxDatum.Text = "Device Settings";
            // 
            // cbChangeEncoderDirection
            // 
            this.cbChangeEncoderDirection.AutoSize = true;
            this.cbChangeEncoderDirection.Location = new System.Drawing.Point(9, 75);
            this.cbChangeEncoderDirection.Name = "cbChangeEncoderDirection";
            this.cbChangeEncoderDirection.Size = new System.Drawing.Size(210, 17);
            this.cbChangeEncoderDirection.TabIndex = 6;
            this.cbChangeEncoderDirection.Text = "Change Depth Negative Sign Direction";
            this.cbChangeEncoderDirection.UseVisualStyleBackColor = true;
            // 
            // tbDatumAlarm
            // 
            this.tbDatumAlarm.Location = new System.Drawing.Point(160, 46);
            this.tbDatumAlarm.Name = "tbDatumAlarm";
            this.tbDatumAlarm.Size = new System.Drawing.Size(94, 20);
            this.tbDatumAlarm.TabIndex = 4;
            // 
            // lblDatumAlarmDistance
            // 
            this.lblDatumAlarmDistance.AutoSize = true;
            this.lblDatumAlarmDistance.Location = new System.Drawing.Point(6, 49);
            this.lblDatumAlarmDistance.Name = "lblDatumAlarmDistance";
            this.lblDatumAlarmDistance.Size = new System.Drawing.Size(115, 13);
            this.lblDatumAlarmDistance.TabIndex = 3;
            this.lblDatumAlarmDistance.Text = "Datum Alarm Distance:";
            // 
            // tbDatum
            // 
            this.tbDatum.Location = new System.Drawing.Point(160, 20);
            this.tbDatum.Name = "tbDatum";
            this.tbDatum.Size = new System.Drawing.Size(94, 20);
            this.tbDatum.TabIndex = 2;
            // 
            // lblDatum
            // 
            this.lblDatum.AutoSize = true;
            this.lblDatum.Location = new System.Drawing.Point(6, 23);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(41, 13);
            this.lblDatum.TabIndex = 0;
            this.lblDatum.Text = "Datum:";
            // 
            // tbIndTimStopPeriod
            // 
            this.tbIndTimStopPeriod.Location = new System.Drawing.Point(426, 66);
            this.tbIndTimStopPeriod.Name = "tbIndTimStopPeriod";
            this.tbIndTimStopPeriod.Size = new System.Drawing.Size(94, 20);
            this.tbIndTimStopPeriod.TabIndex = 12;
            this.tbIndTimStopPeriod.TextChanged += new System.EventHandler(this.tbIndStopPeriod_TextChanged);
            // 
            // lblIndTimWarning
            // 
            this.lblIndTimWarning.AutoSize = true;
            this.lblIndTimWarning.Location = new System.Drawing.Point(302, 69);
            this.lblIndTimWarning.Name = "lblIndTimWarning";
            this.lblIndTimWarning.Size = new System.Drawing.Size(91, 13);
            this.lblIndTimWarning.TabIndex = 10;
            this.lblIndTimWarning.Text = "Stop Period (sec):";
            // 
            // tbIndDistLogWarning
            // 
            this.tbIndDistLogWarning.Location = new System.Drawing.Point(160, 67);
            this.tbIndDistLogWarning.Name = "tbIndDistLogWarning";
            this.tbIndDistLogWarning.Size = new System.Drawing.Size(94, 20);
            this.tbIndDistLogWarning.TabIndex = 8;
            // 
            // lblIndDistLogWarning
            // 
            this.lblIndDistLogWarning.AutoSize = true;
            this.lblIndDistLogWarning.Location = new System.Drawing.Point(9, 70);
            this.lblIndDistLogWarning.Name = "lblIndDistLogWarning";
            this.lblIndDistLogWarning.Size = new System.Drawing.Size(136, 13);
            this.lblIndDistLogWarning.TabIndex = 5;
            this.lblIndDistLogWarning.Text = "Logging Warning Distance:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(479, 281);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(398, 281);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBoxDeviceInfo
            // 
            this.groupBoxDeviceInfo.Controls.Add(this.lblTotalMeters);
            this.groupBoxDeviceInfo.Controls.Add(this.lblFirmwareVersion);
            this.groupBoxDeviceInfo.Controls.Add(this.label9);
            this.groupBoxDeviceInfo.Controls.Add(this.label8);
            this.groupBoxDeviceInfo.Location = new System.Drawing.Point(299, 12);
            this.groupBoxDeviceInfo.Name = "groupBoxDeviceInfo";
            this.groupBoxDeviceInfo.Size = new System.Drawing.Size(254, 103);
            this.groupBoxDeviceInfo.TabIndex = 4;
            this.groupBoxDeviceInfo.TabStop = false;
            this.groupBoxDeviceInfo.Text = "Device Info";
            // 
            // lblTotalMeters
            // 
            this.lblTotalMeters.AutoSize = true;
            this.lblTotalMeters.Location = new System.Drawing.Point(105, 50);
            this.lblTotalMeters.Name = "lblTotalMeters";
            this.lblTotalMeters.Size = new System.Drawing.Size(24, 13);
            this.lblTotalMeters.TabIndex = 3;
            this.lblTotalMeters.Text = "0 m";
            // 
            // lblFirmwareVersion
            // 
            this.lblFirmwareVersion.AutoSize = true;
            this.lblFirmwareVersion.Location = new System.Drawing.Point(105, 23);
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.lblFirmwareVersion.Size = new System.Drawing.Size(31, 13);
            this.lblFirmwareVersion.TabIndex = 2;
            this.lblFirmwareVersion.Text = "1.0.0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Total Distance:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Firmware Version:";
            // 
            // groupBoxLog
            // 
            this.groupBoxLog.Controls.Add(this.tbLogPosition);
            this.groupBoxLog.Controls.Add(this.lblLogPosition);
            this.groupBoxLog.Controls.Add(this.tbIndTimStopPeriod);
            this.groupBoxLog.Controls.Add(this.lblMaxLogTime);
            this.groupBoxLog.Controls.Add(this.tbIndDistLogWarning);
            this.groupBoxLog.Controls.Add(this.lblIndTimWarning);
            this.groupBoxLog.Controls.Add(this.lblIndDistLogWarning);
            this.groupBoxLog.Controls.Add(this.lblMaxLogDistance);
            this.groupBoxLog.Controls.Add(this.tbLogTimeInterval);
            this.groupBoxLog.Controls.Add(this.tbLogDistanceInterval);
            this.groupBoxLog.Controls.Add(this.lblLogTimeInterval);
            this.groupBoxLog.Controls.Add(this.lblLogDistanceInterval);
            this.groupBoxLog.Controls.Add(this.rbLogTime);
            this.groupBoxLog.Controls.Add(this.rbLogDistance);
            this.groupBoxLog.Location = new System.Drawing.Point(12, 121);
            this.groupBoxLog.Name = "groupBoxLog";
            this.groupBoxLog.Size = new System.Drawing.Size(541, 152);
            this.groupBoxLog.TabIndex = 5;
            this.groupBoxLog.TabStop = false;
            this.groupBoxLog.Text = "Log Settings";
            // 
            // tbLogPosition
            // 
            this.tbLogPosition.Location = new System.Drawing.Point(426, 92);
            this.tbLogPosition.Name = "tbLogPosition";
            this.tbLogPosition.Size = new System.Drawing.Size(94, 20);
            this.tbLogPosition.TabIndex = 14;
            // 
            // lblLogPosition
            // 
            this.lblLogPosition.AutoSize = true;
            this.lblLogPosition.Location = new System.Drawing.Point(302, 95);
            this.lblLogPosition.Name = "lblLogPosition";
            this.lblLogPosition.Size = new System.Drawing.Size(114, 13);
            this.lblLogPosition.TabIndex = 13;
            this.lblLogPosition.Text = "Logging Position (sec):";
            // 
            // lblMaxLogTime
            // 
            this.lblMaxLogTime.AutoSize = true;
            this.lblMaxLogTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLogTime.Location = new System.Drawing.Point(302, 127);
            this.lblMaxLogTime.Name = "lblMaxLogTime";
            this.lblMaxLogTime.Size = new System.Drawing.Size(94, 13);
            this.lblMaxLogTime.TabIndex = 7;
            this.lblMaxLogTime.Text = "Max Log time: -";
            // 
            // lblMaxLogDistance
            // 
            this.lblMaxLogDistance.AutoSize = true;
            this.lblMaxLogDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLogDistance.Location = new System.Drawing.Point(9, 127);
            this.lblMaxLogDistance.Name = "lblMaxLogDistance";
            this.lblMaxLogDistance.Size = new System.Drawing.Size(121, 13);
            this.lblMaxLogDistance.TabIndex = 6;
            this.lblMaxLogDistance.Text = "Max Log Distance: -";
            // 
            // tbLogTimeInterval
            // 
            this.tbLogTimeInterval.Location = new System.Drawing.Point(426, 41);
            this.tbLogTimeInterval.Name = "tbLogTimeInterval";
            this.tbLogTimeInterval.Size = new System.Drawing.Size(94, 20);
            this.tbLogTimeInterval.TabIndex = 5;
            this.tbLogTimeInterval.TextChanged += new System.EventHandler(this.tbLogTimeInterval_TextChanged);
            // 
            // tbLogDistanceInterval
            // 
            this.tbLogDistanceInterval.Location = new System.Drawing.Point(160, 41);
            this.tbLogDistanceInterval.Name = "tbLogDistanceInterval";
            this.tbLogDistanceInterval.Size = new System.Drawing.Size(94, 20);
            this.tbLogDistanceInterval.TabIndex = 4;
            this.tbLogDistanceInterval.TextChanged += new System.EventHandler(this.tbLogDistanceInterval_TextChanged);
            // 
            // lblLogTimeInterval
            // 
            this.lblLogTimeInterval.AutoSize = true;
            this.lblLogTimeInterval.Location = new System.Drawing.Point(302, 44);
            this.lblLogTimeInterval.Name = "lblLogTimeInterval";
            this.lblLogTimeInterval.Size = new System.Drawing.Size(97, 13);
            this.lblLogTimeInterval.TabIndex = 3;
            this.lblLogTimeInterval.Text = "Time Interval (sec):";
            // 
            // lblLogDistanceInterval
            // 
            this.lblLogDistanceInterval.AutoSize = true;
            this.lblLogDistanceInterval.Location = new System.Drawing.Point(9, 44);
            this.lblLogDistanceInterval.Name = "lblLogDistanceInterval";
            this.lblLogDistanceInterval.Size = new System.Drawing.Size(86, 13);
            this.lblLogDistanceInterval.TabIndex = 2;
            this.lblLogDistanceInterval.Text = "Logging Interval:";
            // 
            // rbLogTime
            // 
            this.rbLogTime.AutoSize = true;
            this.rbLogTime.Location = new System.Drawing.Point(296, 20);
            this.rbLogTime.Name = "rbLogTime";
            this.rbLogTime.Size = new System.Drawing.Size(78, 17);
            this.rbLogTime.TabIndex = 1;
            this.rbLogTime.Text = "Time Mode";
            this.rbLogTime.UseVisualStyleBackColor = true;
            this.rbLogTime.CheckedChanged += new System.EventHandler(this.rbLogTime_CheckedChanged);
            // 
            // rbLogDistance
            // 
            this.rbLogDistance.AutoSize = true;
            this.rbLogDistance.Checked = true;
            this.rbLogDistance.Location = new System.Drawing.Point(6, 20);
            this.rbLogDistance.Name = "rbLogDistance";
            this.rbLogDistance.Size = new System.Drawing.Size(97, 17);
            this.rbLogDistance.TabIndex = 0;
            this.rbLogDistance.TabStop = true;
            this.rbLogDistance.Text = "Distance Mode";
            this.rbLogDistance.UseVisualStyleBackColor = true;
            this.rbLogDistance.CheckedChanged += new System.EventHandler(this.rbLogDistance_CheckedChanged);
            // 
            // lblSaveDisabledInfo
            // 
            this.lblSaveDisabledInfo.AutoSize = true;
            this.lblSaveDisabledInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveDisabledInfo.ForeColor = System.Drawing.Color.Red;
            this.lblSaveDisabledInfo.Location = new System.Drawing.Point(15, 286);
            this.lblSaveDisabledInfo.Name = "lblSaveDisabledInfo";
            this.lblSaveDisabledInfo.Size = new System.Drawing.Size(214, 13);
            this.lblSaveDisabledInfo.TabIndex = 6;
            this.lblSaveDisabledInfo.Text = "Log Recording in progress, Save is disabled";
            this.lblSaveDisabledInfo.Visible = false;
            // 
            // DtSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 314);
            this.Controls.Add(this.lblSaveDisabledInfo);
            this.Controls.Add(this.groupBoxLog);
            this.Controls.Add(this.groupBoxDeviceInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBoxDatum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DtSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Depth Tracker Setup";
            this.Shown += new System.EventHandler(this.DtSetupForm_Shown);
            this.groupBoxDatum.ResumeLayout(false);
            this.groupBoxDatum.PerformLayout();
            this.groupBoxDeviceInfo.ResumeLayout(false);
            this.groupBoxDeviceInfo.PerformLayout();
            this.groupBoxLog.ResumeLayout(false);
            this.groupBoxLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDatum;
        private System.Windows.Forms.TextBox tbDatum;
        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.Label lblIndDistLogWarning;
        private System.Windows.Forms.TextBox tbIndDistLogWarning;
        private System.Windows.Forms.TextBox tbIndTimStopPeriod;
        private System.Windows.Forms.Label lblIndTimWarning;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxDeviceInfo;
        private System.Windows.Forms.Label lblTotalMeters;
        private System.Windows.Forms.Label lblFirmwareVersion;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBoxLog;
        private System.Windows.Forms.TextBox tbLogTimeInterval;
        private System.Windows.Forms.TextBox tbLogDistanceInterval;
        private System.Windows.Forms.Label lblLogTimeInterval;
        private System.Windows.Forms.Label lblLogDistanceInterval;
        private System.Windows.Forms.RadioButton rbLogTime;
        private System.Windows.Forms.RadioButton rbLogDistance;
        private System.Windows.Forms.Label lblMaxLogTime;
        private System.Windows.Forms.Label lblMaxLogDistance;
        private System.Windows.Forms.Label lblSaveDisabledInfo;
        private System.Windows.Forms.ToolTip toolTipDtSetupForm;
        private System.Windows.Forms.TextBox tbDatumAlarm;
        private System.Windows.Forms.Label lblDatumAlarmDistance;
        private System.Windows.Forms.CheckBox cbChangeEncoderDirection;
        private System.Windows.Forms.TextBox tbLogPosition;
        private System.Windows.Forms.Label lblLogPosition;
    }
}
