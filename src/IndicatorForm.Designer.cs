namespace WirelessDepthTracker
{
    partial class IndicatorForm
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
            this.panelDistance = new System.Windows.Forms.Panel();
            this.panelTime = new System.Windows.Forms.Panel();
            this.labelRecording = new System.Windows.Forms.Label();
            this.labelNextPointTitle = new System.Windows.Forms.Label();
            this.labelNextPoint = new System.Windows.Forms.Label();
            this.labelNextPointUnit = new System.Windows.Forms.Label();
            this.labelDistanceLeftTitle = new System.Windows.Forms.Label();
            this.labelDistanceLeft = new System.Windows.Forms.Label();
            this.labelDistanceLeftUnit = new System.Windows.Forms.Label();
            this.labelLogPointWarning = new System.Windows.Forms.Label();
            this.labelTimerTitle = new System.Windows.Forms.Label();
            this.labelTimer = new System.Windows.Forms.Label();
            this.labelTimerUnit = new System.Windows.Forms.Label();
            this.labelTimeLeftTitle = new System.Windows.Forms.Label();
            this.labelTimeLeft = new System.Windows.Forms.Label();
            this.labelTimeLeftUnit = new System.Windows.Forms.Label();
            this.labelStopWarning = new System.Windows.Forms.Label();
            this.panelDistance.SuspendLayout();
            this.panelTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDistance
            // 
            this.panelDistance.Controls.Add(this.labelLogPointWarning);
            this.panelDistance.Controls.Add(this.labelDistanceLeftUnit);
            this.panelDistance.Controls.Add(this.labelDistanceLeft);
            this.panelDistance.Controls.Add(this.labelDistanceLeftTitle);
            this.panelDistance.Controls.Add(this.labelNextPointUnit);
            this.panelDistance.Controls.Add(this.labelNextPoint);
            this.panelDistance.Controls.Add(this.labelNextPointTitle);
            this.panelDistance.Location = new System.Drawing.Point(4, 40);
            this.panelDistance.Name = "panelDistance";
            this.panelDistance.Size = new System.Drawing.Size(172, 160);
            this.panelDistance.TabIndex = 1;
            // 
            // panelTime
            // 
            this.panelTime.Controls.Add(this.labelStopWarning);
            this.panelTime.Controls.Add(this.labelTimeLeftUnit);
            this.panelTime.Controls.Add(this.labelTimeLeft);
            this.panelTime.Controls.Add(this.labelTimeLeftTitle);
            this.panelTime.Controls.Add(this.labelTimerUnit);
            this.panelTime.Controls.Add(this.labelTimer);
            this.panelTime.Controls.Add(this.labelTimerTitle);
            this.panelTime.Location = new System.Drawing.Point(4, 40);
            this.panelTime.Name = "panelTime";
            this.panelTime.Size = new System.Drawing.Size(172, 160);
            this.panelTime.TabIndex = 2;
            // 
            // labelRecording
            // 
            this.labelRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecording.Location = new System.Drawing.Point(8, 10);
            this.labelRecording.Name = "labelRecording";
            this.labelRecording.Size = new System.Drawing.Size(164, 20);
            this.labelRecording.TabIndex = 0;
            this.labelRecording.Text = "Not recording";
            // 
            // labelNextPointTitle
            // 
            this.labelNextPointTitle.Location = new System.Drawing.Point(4, 4);
            this.labelNextPointTitle.Name = "labelNextPointTitle";
            this.labelNextPointTitle.Size = new System.Drawing.Size(160, 16);
            this.labelNextPointTitle.TabIndex = 1;
            this.labelNextPointTitle.Text = "Next log point";
            // 
            // labelNextPoint
            // 
            this.labelNextPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNextPoint.Location = new System.Drawing.Point(4, 22);
            this.labelNextPoint.Name = "labelNextPoint";
            this.labelNextPoint.Size = new System.Drawing.Size(110, 26);
            this.labelNextPoint.TabIndex = 2;
            this.labelNextPoint.Text = "-";
            // 
            // labelNextPointUnit
            // 
            this.labelNextPointUnit.Location = new System.Drawing.Point(120, 30);
            this.labelNextPointUnit.Name = "labelNextPointUnit";
            this.labelNextPointUnit.Size = new System.Drawing.Size(40, 16);
            this.labelNextPointUnit.TabIndex = 3;
            this.labelNextPointUnit.Text = "m";
            // 
            // labelDistanceLeftTitle
            // 
            this.labelDistanceLeftTitle.Location = new System.Drawing.Point(4, 56);
            this.labelDistanceLeftTitle.Name = "labelDistanceLeftTitle";
            this.labelDistanceLeftTitle.Size = new System.Drawing.Size(160, 16);
            this.labelDistanceLeftTitle.TabIndex = 4;
            this.labelDistanceLeftTitle.Text = "Distance left";
            // 
            // labelDistanceLeft
            // 
            this.labelDistanceLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDistanceLeft.Location = new System.Drawing.Point(4, 74);
            this.labelDistanceLeft.Name = "labelDistanceLeft";
            this.labelDistanceLeft.Size = new System.Drawing.Size(110, 26);
            this.labelDistanceLeft.TabIndex = 5;
            this.labelDistanceLeft.Text = "-";
            // 
            // labelDistanceLeftUnit
            // 
            this.labelDistanceLeftUnit.Location = new System.Drawing.Point(120, 82);
            this.labelDistanceLeftUnit.Name = "labelDistanceLeftUnit";
            this.labelDistanceLeftUnit.Size = new System.Drawing.Size(40, 16);
            this.labelDistanceLeftUnit.TabIndex = 6;
            this.labelDistanceLeftUnit.Text = "m";
            // 
            // labelLogPointWarning
            // 
            this.labelLogPointWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLogPointWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLogPointWarning.Location = new System.Drawing.Point(4, 110);
            this.labelLogPointWarning.Name = "labelLogPointWarning";
            this.labelLogPointWarning.Size = new System.Drawing.Size(160, 40);
            this.labelLogPointWarning.TabIndex = 7;
            this.labelLogPointWarning.Text = "";
            // 
            // labelTimerTitle
            // 
            this.labelTimerTitle.Location = new System.Drawing.Point(4, 4);
            this.labelTimerTitle.Name = "labelTimerTitle";
            this.labelTimerTitle.Size = new System.Drawing.Size(160, 16);
            this.labelTimerTitle.TabIndex = 8;
            this.labelTimerTitle.Text = "Timer";
            // 
            // labelTimer
            // 
            this.labelTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTimer.Location = new System.Drawing.Point(4, 22);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size(110, 26);
            this.labelTimer.TabIndex = 9;
            this.labelTimer.Text = "0";
            // 
            // labelTimerUnit
            // 
            this.labelTimerUnit.Location = new System.Drawing.Point(120, 30);
            this.labelTimerUnit.Name = "labelTimerUnit";
            this.labelTimerUnit.Size = new System.Drawing.Size(40, 16);
            this.labelTimerUnit.TabIndex = 10;
            this.labelTimerUnit.Text = "s";
            // 
            // labelTimeLeftTitle
            // 
            this.labelTimeLeftTitle.Location = new System.Drawing.Point(4, 56);
            this.labelTimeLeftTitle.Name = "labelTimeLeftTitle";
            this.labelTimeLeftTitle.Size = new System.Drawing.Size(160, 16);
            this.labelTimeLeftTitle.TabIndex = 11;
            this.labelTimeLeftTitle.Text = "Time to next log";
            // 
            // labelTimeLeft
            // 
            this.labelTimeLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTimeLeft.Location = new System.Drawing.Point(4, 74);
            this.labelTimeLeft.Name = "labelTimeLeft";
            this.labelTimeLeft.Size = new System.Drawing.Size(110, 26);
            this.labelTimeLeft.TabIndex = 12;
            this.labelTimeLeft.Text = "-";
            // 
            // labelTimeLeftUnit
            // 
            this.labelTimeLeftUnit.Location = new System.Drawing.Point(120, 82);
            this.labelTimeLeftUnit.Name = "labelTimeLeftUnit";
            this.labelTimeLeftUnit.Size = new System.Drawing.Size(40, 16);
            this.labelTimeLeftUnit.TabIndex = 13;
            this.labelTimeLeftUnit.Text = "s";
            // 
            // labelStopWarning
            // 
            this.labelStopWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStopWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelStopWarning.Location = new System.Drawing.Point(4, 110);
            this.labelStopWarning.Name = "labelStopWarning";
            this.labelStopWarning.Size = new System.Drawing.Size(160, 40);
            this.labelStopWarning.TabIndex = 14;
            this.labelStopWarning.Text = "";
            // 
            // IndicatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 336);
            this.ControlBox = false;
            this.Controls.Add(this.panelTime);
            this.Controls.Add(this.panelDistance);
            this.Controls.Add(this.labelRecording);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndicatorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Indicator";
            this.panelDistance.ResumeLayout(false);
            this.panelTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDistance;
        private System.Windows.Forms.Panel panelTime;
        private System.Windows.Forms.Label labelRecording;
        private System.Windows.Forms.Label labelNextPointTitle;
        private System.Windows.Forms.Label labelNextPoint;
        private System.Windows.Forms.Label labelNextPointUnit;
        private System.Windows.Forms.Label labelDistanceLeftTitle;
        private System.Windows.Forms.Label labelDistanceLeft;
        private System.Windows.Forms.Label labelDistanceLeftUnit;
        private System.Windows.Forms.Label labelLogPointWarning;
        private System.Windows.Forms.Label labelTimerTitle;
        private System.Windows.Forms.Label labelTimer;
        private System.Windows.Forms.Label labelTimerUnit;
        private System.Windows.Forms.Label labelTimeLeftTitle;
        private System.Windows.Forms.Label labelTimeLeft;
        private System.Windows.Forms.Label labelTimeLeftUnit;
        private System.Windows.Forms.Label labelStopWarning;
    }
}
