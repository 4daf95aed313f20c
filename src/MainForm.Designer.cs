namespace WirelessDepthTracker
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearEventOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.acquireControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.connectToVirtualCOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayModetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minimalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.distanceUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.meterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.depthTrackerSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.masterSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripConnectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripBatteryPercentLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripBatteryStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripTemperatureValueLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTipMainForm = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelDepth = new System.Windows.Forms.Label();
            this.labelLineSpeed = new System.Windows.Forms.Label();
            this.labelDepthUnit = new System.Windows.Forms.Label();
            this.labelLineSpeedUnit = new System.Windows.Forms.Label();
            this.richTextBoxMessageOutput = new System.Windows.Forms.RichTextBox();
            this.buttonIndicatorDrawer = new System.Windows.Forms.Button();
            this.groupBoxDatum = new System.Windows.Forms.GroupBox();
            this.buttonResetDepth = new System.Windows.Forms.Button();
            this.labelDatum = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxLogFile = new System.Windows.Forms.GroupBox();
            this.lblLogRecordCount = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonLogStop = new System.Windows.Forms.Button();
            this.buttonLogRecord = new System.Windows.Forms.Button();
            this.groupBoxManualRecord = new System.Windows.Forms.GroupBox();
            this.buttonShowRecord = new System.Windows.Forms.Button();
            this.buttonManualRecord = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxDatum.SuspendLayout();
            this.groupBoxLogFile.SuspendLayout();
            this.groupBoxManualRecord.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.connectionToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.logToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(554, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearEventOutputToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // clearEventOutputToolStripMenuItem
            // 
            this.clearEventOutputToolStripMenuItem.Name = "clearEventOutputToolStripMenuItem";
            this.clearEventOutputToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.clearEventOutputToolStripMenuItem.Text = "&Clear event output";
            this.clearEventOutputToolStripMenuItem.Click += new System.EventHandler(this.clearEventOutputToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(169, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripSeparator4,
            this.acquireControlToolStripMenuItem,
            this.releaseControlToolStripMenuItem,
            this.toolStripSeparator6,
            this.connectToVirtualCOMToolStripMenuItem});
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.connectionToolStripMenuItem.Text = "&Connection";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Enabled = false;
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(207, 6);
            // 
            // acquireControlToolStripMenuItem
            // 
            this.acquireControlToolStripMenuItem.Enabled = false;
            this.acquireControlToolStripMenuItem.Name = "acquireControlToolStripMenuItem";
            this.acquireControlToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.acquireControlToolStripMenuItem.Text = "&Acquire Control";
            this.acquireControlToolStripMenuItem.Click += new System.EventHandler(this.acquireControlToolStripMenuItem_Click);
            // 
            // releaseControlToolStripMenuItem
            // 
            this.releaseControlToolStripMenuItem.Enabled = false;
            this.releaseControlToolStripMenuItem.Name = "releaseControlToolStripMenuItem";
            this.releaseControlToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.releaseControlToolStripMenuItem.Text = "&Release Control";
            this.releaseControlToolStripMenuItem.Click += new System.EventHandler(this.releaseControlToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(207, 6);
            // 
            // connectToVirtualCOMToolStripMenuItem
            // 
            this.connectToVirtualCOMToolStripMenuItem.Enabled = false;
            this.connectToVirtualCOMToolStripMenuItem.Name = "connectToVirtualCOMToolStripMenuItem";
            this.connectToVirtualCOMToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.connectToVirtualCOMToolStripMenuItem.Text = "Connect to &Virtual COM...";
            this.connectToVirtualCOMToolStripMenuItem.Click += new System.EventHandler(this.connectToVirtualCOMToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alwaysOnTopToolStripMenuItem,
            this.displayModetoolStripMenuItem,
            this.toolStripSeparator2,
            this.distanceUnitToolStripMenuItem,
            this.toolStripSeparator3,
            this.depthTrackerSetupToolStripMenuItem,
            this.calibrationSetupToolStripMenuItem,
            this.masterSetupToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "&Settings";
            // 
            // alwaysOnTopToolStripMenuItem
            // 
            this.alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
            this.alwaysOnTopToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.alwaysOnTopToolStripMenuItem.Text = "Always On &Top";
            this.alwaysOnTopToolStripMenuItem.Click += new System.EventHandler(this.alwaysOnTopToolStripMenuItem_Click);
            // 
            // displayModetoolStripMenuItem
            // 
            this.displayModetoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalToolStripMenuItem,
            this.minimalToolStripMenuItem});
            this.displayModetoolStripMenuItem.Name = "displayModetoolStripMenuItem";
            this.displayModetoolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.displayModetoolStripMenuItem.Text = "&Display Mode";
            // 
            // normalToolStripMenuItem
            // 
            this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
            this.normalToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.normalToolStripMenuItem.Text = "&Normal";
            this.normalToolStripMenuItem.Click += new System.EventHandler(this.normalToolStripMenuItem_Click);
            // 
            // minimalToolStripMenuItem
            // 
            this.minimalToolStripMenuItem.Name = "minimalToolStripMenuItem";
            this.minimalToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.minimalToolStripMenuItem.Text = "&Minimal";
            this.minimalToolStripMenuItem.Click += new System.EventHandler(this.minimalToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(186, 6);
            // 
            // distanceUnitToolStripMenuItem
            // 
            this.distanceUnitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.meterToolStripMenuItem,
            this.feetToolStripMenuItem});
            this.distanceUnitToolStripMenuItem.Name = "distanceUnitToolStripMenuItem";
            this.distanceUnitToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.distanceUnitToolStripMenuItem.Text = "Distance &Unit";
            // 
            // meterToolStripMenuItem
            // 
            this.meterToolStripMenuItem.Name = "meterToolStripMenuItem";
            this.meterToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.meterToolStripMenuItem.Text = "&Meter";
            this.meterToolStripMenuItem.Click += new System.EventHandler(this.meterToolStripMenuItem_Click);
            // 
            // feetToolStripMenuItem
            // 
            this.feetToolStripMenuItem.Name = "feetToolStripMenuItem";
            this.feetToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.feetToolStripMenuItem.Text = "&Feet";
            this.feetToolStripMenuItem.Click += new System.EventHandler(this.feetToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(186, 6);
            // 
            // depthTrackerSetupToolStripMenuItem
            // 
            this.depthTrackerSetupToolStripMenuItem.Name = "depthTrackerSetupToolStripMenuItem";
            this.depthTrackerSetupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.depthTrackerSetupToolStripMenuItem.Text = "Depth &Tracker Setup...";
            this.depthTrackerSetupToolStripMenuItem.Click += new System.EventHandler(this.depthTrackerSetupToolStripMenuItem_Click);
            // 
            // calibrationSetupToolStripMenuItem
            // 
            this.calibrationSetupToolStripMenuItem.Name = "calibrationSetupToolStripMenuItem";
            this.calibrationSetupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.calibrationSetupToolStripMenuItem.Text = "&Calibration Setup...";
            this.calibrationSetupToolStripMenuItem.Click += new System.EventHandler(this.calibrationSetupToolStripMenuItem_Click);
            // 
            // masterSetupToolStripMenuItem
            // 
            this.masterSetupToolStripMenuItem.Name = "masterSetupToolStripMenuItem";
            this.masterSetupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.masterSetupToolStripMenuItem.Text = "&Master Setup...";
            this.masterSetupToolStripMenuItem.Visible = false;
            this.masterSetupToolStripMenuItem.Click += new System.EventHandler(this.masterSetupToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadLogToolStripMenuItem,
            this.clearLogToolStripMenuItem});
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.logToolStripMenuItem.Text = "&Log";
            // 
            // downloadLogToolStripMenuItem
            // 
            this.downloadLogToolStripMenuItem.Name = "downloadLogToolStripMenuItem";
            this.downloadLogToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.downloadLogToolStripMenuItem.Text = "&Download Log...";
            this.downloadLogToolStripMenuItem.Click += new System.EventHandler(this.downloadLogToolStripMenuItem_Click);
            // 
            // clearLogToolStripMenuItem
            // 
            this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
            this.clearLogToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.clearLogToolStripMenuItem.Text = "&Clear Log";
            this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.clearLogToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentToolStripMenuItem,
            this.checkForUpdateToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentToolStripMenuItem
            // 
            this.contentToolStripMenuItem.Name = "contentToolStripMenuItem";
            this.contentToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.contentToolStripMenuItem.Text = "&Content";
            this.contentToolStripMenuItem.Click += new System.EventHandler(this.contentToolStripMenuItem_Click);
            // 
            // checkForUpdateToolStripMenuItem
            // 
            this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
            this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.checkForUpdateToolStripMenuItem.Text = "Check for &Updates";
            this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(235, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.aboutToolStripMenuItem.Text = "&About Wireless Depth Tracker...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripConnectionStatusLabel,
            this.toolStripStatusLabel2,
            this.toolStripBatteryPercentLabel,
            this.toolStripBatteryStateLabel,
            this.toolStripStatusLabel4,
            this.toolStripTemperatureValueLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 275);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(554, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // toolStripConnectionStatusLabel
            // 
            this.toolStripConnectionStatusLabel.AutoSize = false;
            this.toolStripConnectionStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripConnectionStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripConnectionStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.toolStripConnectionStatusLabel.Name = "toolStripConnectionStatusLabel";
            this.toolStripConnectionStatusLabel.Size = new System.Drawing.Size(100, 17);
            this.toolStripConnectionStatusLabel.Text = "Disconnected";
            this.toolStripConnectionStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(47, 17);
            this.toolStripStatusLabel2.Text = "Battery:";
            // 
            // toolStripBatteryPercentLabel
            // 
            this.toolStripBatteryPercentLabel.AutoSize = false;
            this.toolStripBatteryPercentLabel.Name = "toolStripBatteryPercentLabel";
            this.toolStripBatteryPercentLabel.Size = new System.Drawing.Size(35, 17);
            this.toolStripBatteryPercentLabel.Text = "-";
            // 
            // toolStripBatteryStateLabel
            // 
            this.toolStripBatteryStateLabel.AutoSize = false;
            this.toolStripBatteryStateLabel.Name = "toolStripBatteryStateLabel";
            this.toolStripBatteryStateLabel.Size = new System.Drawing.Size(110, 17);
            this.toolStripBatteryStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(77, 17);
            this.toolStripStatusLabel4.Text = "Temperature:";
            // 
            // toolStripTemperatureValueLabel
            // 
            this.toolStripTemperatureValueLabel.AutoSize = false;
            this.toolStripTemperatureValueLabel.Name = "toolStripTemperatureValueLabel";
            this.toolStripTemperatureValueLabel.Size = new System.Drawing.Size(40, 17);
            this.toolStripTemperatureValueLabel.Text = "-";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 152F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 188F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelDepth, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelLineSpeed, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelDepthUnit, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelLineSpeedUnit, 3, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(390, 91);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 33);
            this.label1.TabIndex = 0;
            this.label1.Text = "Depth";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 33);
            this.label2.TabIndex = 1;
            this.label2.Text = "Speed";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(112, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 33);
            this.label3.TabIndex = 2;
            this.label3.Text = ":";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(112, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 33);
            this.label4.TabIndex = 3;
            this.label4.Text = ":";
            // 
            // labelDepth
            // 
            this.labelDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDepth.AutoSize = true;
            this.labelDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDepth.Location = new System.Drawing.Point(142, 6);
            this.labelDepth.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelDepth.Name = "labelDepth";
            this.labelDepth.Size = new System.Drawing.Size(149, 33);
            this.labelDepth.TabIndex = 4;
            this.labelDepth.Text = "0.00";
            this.labelDepth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelLineSpeed
            // 
            this.labelLineSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLineSpeed.AutoSize = true;
            this.labelLineSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLineSpeed.Location = new System.Drawing.Point(142, 51);
            this.labelLineSpeed.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelLineSpeed.Name = "labelLineSpeed";
            this.labelLineSpeed.Size = new System.Drawing.Size(149, 33);
            this.labelLineSpeed.TabIndex = 5;
            this.labelLineSpeed.Text = "0.00";
            this.labelLineSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDepthUnit
            // 
            this.labelDepthUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDepthUnit.AutoSize = true;
            this.labelDepthUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDepthUnit.Location = new System.Drawing.Point(291, 6);
            this.labelDepthUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelDepthUnit.Name = "labelDepthUnit";
            this.labelDepthUnit.Size = new System.Drawing.Size(185, 33);
            this.labelDepthUnit.TabIndex = 6;
            this.labelDepthUnit.Text = "m";
            // 
            // labelLineSpeedUnit
            // 
            this.labelLineSpeedUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLineSpeedUnit.AutoSize = true;
            this.labelLineSpeedUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLineSpeedUnit.Location = new System.Drawing.Point(291, 51);
            this.labelLineSpeedUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelLineSpeedUnit.Name = "labelLineSpeedUnit";
            this.labelLineSpeedUnit.Size = new System.Drawing.Size(185, 33);
            this.labelLineSpeedUnit.TabIndex = 7;
            this.labelLineSpeedUnit.Text = "m/min";
            // 
            // richTextBoxMessageOutput
            // 
            this.richTextBoxMessageOutput.BackColor = System.Drawing.Color.White;
            this.richTextBoxMessageOutput.Location = new System.Drawing.Point(12, 124);
            this.richTextBoxMessageOutput.Name = "richTextBoxMessageOutput";
            this.richTextBoxMessageOutput.ReadOnly = true;
            this.richTextBoxMessageOutput.Size = new System.Drawing.Size(510, 70);
            this.richTextBoxMessageOutput.TabIndex = 3;
            this.richTextBoxMessageOutput.Text = "";
            // 
            // buttonIndicatorDrawer
            // 
            this.buttonIndicatorDrawer.Location = new System.Drawing.Point(530, 27);
            this.buttonIndicatorDrawer.Name = "buttonIndicatorDrawer";
            this.buttonIndicatorDrawer.Size = new System.Drawing.Size(24, 245);
            this.buttonIndicatorDrawer.TabIndex = 4;
            this.buttonIndicatorDrawer.Text = ">\r\n>\r\n>\r\n>\r\n>\r\n>";
            this.buttonIndicatorDrawer.UseVisualStyleBackColor = true;
            this.buttonIndicatorDrawer.Click += new System.EventHandler(this.buttonIndicatorDrawer_Click);
            // 
            // groupBoxDatum
            // 
            this.groupBoxDatum.Controls.Add(this.buttonResetDepth);
            this.groupBoxDatum.Controls.Add(this.labelDatum);
            this.groupBoxDatum.Controls.Add(this.label5);
            this.groupBoxDatum.Location = new System.Drawing.Point(408, 27);
            this.groupBoxDatum.Name = "groupBoxDatum";
            this.groupBoxDatum.Size = new System.Drawing.Size(114, 91);
            this.groupBoxDatum.TabIndex = 5;
            this.groupBoxDatum.TabStop = false;
            // 
            // buttonResetDepth
            // 
            this.buttonResetDepth.Location = new System.Drawing.Point(23, 58);
            this.buttonResetDepth.Name = "buttonResetDepth";
            this.buttonResetDepth.Size = new System.Drawing.Size(75, 23);
            this.buttonResetDepth.TabIndex = 2;
            this.buttonResetDepth.Text = "Reset Depth";
            this.buttonResetDepth.UseVisualStyleBackColor = true;
            this.buttonResetDepth.Click += new System.EventHandler(this.buttonResetDepth_Click);
            // 
            // labelDatum
            // 
            this.labelDatum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatum.Location = new System.Drawing.Point(6, 28);
            this.labelDatum.Name = "labelDatum";
            this.labelDatum.Size = new System.Drawing.Size(105, 20);
            this.labelDatum.TabIndex = 1;
            this.labelDatum.Text = "0.00 m";
            this.labelDatum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(19, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Datum:";
            // 
            // groupBoxLogFile
            // 
            this.groupBoxLogFile.Controls.Add(this.lblLogRecordCount);
            this.groupBoxLogFile.Controls.Add(this.label6);
            this.groupBoxLogFile.Controls.Add(this.buttonLogStop);
            this.groupBoxLogFile.Controls.Add(this.buttonLogRecord);
            this.groupBoxLogFile.Location = new System.Drawing.Point(12, 200);
            this.groupBoxLogFile.Name = "groupBoxLogFile";
            this.groupBoxLogFile.Size = new System.Drawing.Size(267, 72);
            this.groupBoxLogFile.TabIndex = 6;
            this.groupBoxLogFile.TabStop = false;
            this.groupBoxLogFile.Text = "Log File";
            // 
            // lblLogRecordCount
            // 
            this.lblLogRecordCount.Location = new System.Drawing.Point(187, 32);
            this.lblLogRecordCount.Name = "lblLogRecordCount";
            this.lblLogRecordCount.Size = new System.Drawing.Size(73, 13);
            this.lblLogRecordCount.TabIndex = 4;
            this.lblLogRecordCount.Text = "0";
            this.lblLogRecordCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(184, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Record Count:";
            // 
            // buttonLogStop
            // 
            this.buttonLogStop.AutoSize = true;
            this.buttonLogStop.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogStop.Image")));
            this.buttonLogStop.Location = new System.Drawing.Point(96, 19);
            this.buttonLogStop.Name = "buttonLogStop";
            this.buttonLogStop.Size = new System.Drawing.Size(79, 38);
            this.buttonLogStop.TabIndex = 2;
            this.buttonLogStop.Text = "Stop";
            this.buttonLogStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonLogStop.UseVisualStyleBackColor = true;
            this.buttonLogStop.Click += new System.EventHandler(this.buttonLogStop_Click);
            // 
            // buttonLogRecord
            // 
            this.buttonLogRecord.AutoSize = true;
            this.buttonLogRecord.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogRecord.Image")));
            this.buttonLogRecord.Location = new System.Drawing.Point(6, 19);
            this.buttonLogRecord.Name = "buttonLogRecord";
            this.buttonLogRecord.Size = new System.Drawing.Size(84, 38);
            this.buttonLogRecord.TabIndex = 0;
            this.buttonLogRecord.Text = "Record";
            this.buttonLogRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonLogRecord.UseVisualStyleBackColor = true;
            this.buttonLogRecord.Click += new System.EventHandler(this.buttonLogRecord_Click);
            // 
            // groupBoxManualRecord
            // 
            this.groupBoxManualRecord.Controls.Add(this.buttonShowRecord);
            this.groupBoxManualRecord.Controls.Add(this.buttonManualRecord);
            this.groupBoxManualRecord.Location = new System.Drawing.Point(295, 200);
            this.groupBoxManualRecord.Name = "groupBoxManualRecord";
            this.groupBoxManualRecord.Size = new System.Drawing.Size(224, 72);
            this.groupBoxManualRecord.TabIndex = 7;
            this.groupBoxManualRecord.TabStop = false;
            this.groupBoxManualRecord.Text = "Manual Recording";
            // 
            // buttonShowRecord
            // 
            this.buttonShowRecord.Location = new System.Drawing.Point(142, 19);
            this.buttonShowRecord.Name = "buttonShowRecord";
            this.buttonShowRecord.Size = new System.Drawing.Size(75, 38);
            this.buttonShowRecord.TabIndex = 1;
            this.buttonShowRecord.Text = "Show Records";
            this.buttonShowRecord.UseVisualStyleBackColor = true;
            this.buttonShowRecord.Click += new System.EventHandler(this.buttonShowRecord_Click);
            // 
            // buttonManualRecord
            // 
            this.buttonManualRecord.AutoSize = true;
            this.buttonManualRecord.Image = ((System.Drawing.Image)(resources.GetObject("buttonManualRecord.Image")));
            this.buttonManualRecord.Location = new System.Drawing.Point(6, 19);
            this.buttonManualRecord.Name = "buttonManualRecord";
            this.buttonManualRecord.Size = new System.Drawing.Size(121, 38);
            this.buttonManualRecord.TabIndex = 0;
            this.buttonManualRecord.Text = "Record Current\r\nDepth";
            this.buttonManualRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonManualRecord.UseVisualStyleBackColor = true;
            this.buttonManualRecord.Click += new System.EventHandler(this.buttonManualRecord_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 297);
            this.Controls.Add(this.groupBoxManualRecord);
            this.Controls.Add(this.groupBoxLogFile);
            this.Controls.Add(this.groupBoxDatum);
            this.Controls.Add(this.buttonIndicatorDrawer);
            this.Controls.Add(this.richTextBoxMessageOutput);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Wireless Depth Tracker™";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxDatum.ResumeLayout(false);
            this.groupBoxDatum.PerformLayout();
            this.groupBoxLogFile.ResumeLayout(false);
            this.groupBoxLogFile.PerformLayout();
            this.groupBoxManualRecord.ResumeLayout(false);
            this.groupBoxManualRecord.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripConnectionStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripBatteryPercentLabel;
        private System.Windows.Forms.ToolTip toolTipMainForm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelDepth;
        private System.Windows.Forms.Label labelLineSpeed;
        private System.Windows.Forms.Label labelDepthUnit;
        private System.Windows.Forms.Label labelLineSpeedUnit;
        private System.Windows.Forms.RichTextBox richTextBoxMessageOutput;
        private System.Windows.Forms.Button buttonIndicatorDrawer;
        private System.Windows.Forms.GroupBox groupBoxDatum;
        private System.Windows.Forms.Button buttonResetDepth;
        private System.Windows.Forms.Label labelDatum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxLogFile;
        private System.Windows.Forms.Button buttonLogStop;
        private System.Windows.Forms.Button buttonLogRecord;
        private System.Windows.Forms.GroupBox groupBoxManualRecord;
        private System.Windows.Forms.Button buttonManualRecord;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alwaysOnTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem depthTrackerSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calibrationSetupToolStripMenuItem;
        private System.Windows.Forms.Button buttonShowRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem distanceUnitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem meterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label lblLogRecordCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem acquireControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearEventOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem connectToVirtualCOMToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripBatteryStateLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripTemperatureValueLabel;
        private System.Windows.Forms.ToolStripMenuItem masterSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayModetoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimalToolStripMenuItem;
    }
}
