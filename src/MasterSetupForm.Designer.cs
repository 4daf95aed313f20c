namespace WirelessDepthTracker
{
    partial class MasterSetupForm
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
            this.gbDeviceLogs = new System.Windows.Forms.GroupBox();
            this.lblBatteryProtectionDeactivatedCountVal = new System.Windows.Forms.Label();
            this.lblBatteryProtectionDeactivatedCount = new System.Windows.Forms.Label();
            this.lblChargingFailedCountVal = new System.Windows.Forms.Label();
            this.lblChargingFailedCount = new System.Windows.Forms.Label();
            this.lblLowPowerOffCountVal = new System.Windows.Forms.Label();
            this.lblLowPowerOffCount = new System.Windows.Forms.Label();
            this.lblTotalDistanceVal = new System.Windows.Forms.Label();
            this.lblTotalDistance = new System.Windows.Forms.Label();
            this.lblMaxTempVal = new System.Windows.Forms.Label();
            this.lblMinTempVal = new System.Windows.Forms.Label();
            this.lblMaxSpeedVal = new System.Windows.Forms.Label();
            this.lblMaxTemp = new System.Windows.Forms.Label();
            this.lblMinTemp = new System.Windows.Forms.Label();
            this.lblMaxSpeed = new System.Windows.Forms.Label();
            this.lblMaxOnDurVal = new System.Windows.Forms.Label();
            this.lblMaxOnDur = new System.Windows.Forms.Label();
            this.lblLifetimeOnDurVal = new System.Windows.Forms.Label();
            this.lblLifetimeOnDur = new System.Windows.Forms.Label();
            this.lblAutoPwrOffCountVal = new System.Windows.Forms.Label();
            this.lblAutoPwrOffCount = new System.Windows.Forms.Label();
            this.lblPwrOnCountVal = new System.Windows.Forms.Label();
            this.lblPwrOnCount = new System.Windows.Forms.Label();
            this.gbPasswordSettings = new System.Windows.Forms.GroupBox();
            this.tbMasterPassword = new System.Windows.Forms.TextBox();
            this.tbCalPassword = new System.Windows.Forms.TextBox();
            this.lblMasterPassword = new System.Windows.Forms.Label();
            this.lblCalPassword = new System.Windows.Forms.Label();
            this.gbEvaluationSettings = new System.Windows.Forms.GroupBox();
            this.tbEvalDistance = new System.Windows.Forms.TextBox();
            this.lblEvalDistance = new System.Windows.Forms.Label();
            this.cbEnableEvaluation = new System.Windows.Forms.CheckBox();
            this.gbOtherSetting = new System.Windows.Forms.GroupBox();
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSaveDisabledInfo = new System.Windows.Forms.Label();
            this.toolTipMasterSetupForm = new System.Windows.Forms.ToolTip(this.components);
            this.gbFactoryCalSetting = new System.Windows.Forms.GroupBox();
            this.btnGetCurrentCal = new System.Windows.Forms.Button();
            this.tbFactoryCal = new System.Windows.Forms.TextBox();
            this.lblCalFactor = new System.Windows.Forms.Label();
            this.gbAutoPwrOffSetting = new System.Windows.Forms.GroupBox();
            this.tbIdleTimeClient = new System.Windows.Forms.TextBox();
            this.tbIdleTime = new System.Windows.Forms.TextBox();
            this.lblIdleTimeClient = new System.Windows.Forms.Label();
            this.lblIdleTime = new System.Windows.Forms.Label();
            this.gbDeviceLogs.SuspendLayout();
            this.gbPasswordSettings.SuspendLayout();
            this.gbEvaluationSettings.SuspendLayout();
            this.gbOtherSetting.SuspendLayout();
            this.gbFactoryCalSetting.SuspendLayout();
            this.gbAutoPwrOffSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDeviceLogs
            // 
            this.gbDeviceLogs.Controls.Add(this.lblBatteryProtectionDeactivatedCountVal);
            this.gbDeviceLogs.Controls.Add(this.lblBatteryProtectionDeactivatedCount);
            this.gbDeviceLogs.Controls.Add(this.lblChargingFailedCountVal);
            this.gbDeviceLogs.Controls.Add(this.lblChargingFailedCount);
            this.gbDeviceLogs.Controls.Add(this.lblLowPowerOffCountVal);
            this.gbDeviceLogs.Controls.Add(this.lblLowPowerOffCount);
            this.gbDeviceLogs.Controls.Add(this.lblTotalDistanceVal);
            this.gbDeviceLogs.Controls.Add(this.lblTotalDistance);
            this.gbDeviceLogs.Controls.Add(this.lblMaxTempVal);
            this.gbDeviceLogs.Controls.Add(this.lblMinTempVal);
            this.gbDeviceLogs.Controls.Add(this.lblMaxSpeedVal);
            this.gbDeviceLogs.Controls.Add(this.lblMaxTemp);
            this.gbDeviceLogs.Controls.Add(this.lblMinTemp);
            this.gbDeviceLogs.Controls.Add(this.lblMaxSpeed);
            this.gbDeviceLogs.Controls.Add(this.lblMaxOnDurVal);
            this.gbDeviceLogs.Controls.Add(this.lblMaxOnDur);
            this.gbDeviceLogs.Controls.Add(this.lblLifetimeOnDurVal);
            this.gbDeviceLogs.Controls.Add(this.lblLifetimeOnDur);
            this.gbDeviceLogs.Controls.Add(this.lblAutoPwrOffCountVal);
            this.gbDeviceLogs.Controls.Add(this.lblAutoPwrOffCount);
            this.gbDeviceLogs.Controls.Add(this.lblPwrOnCountVal);
            this.gbDeviceLogs.Controls.Add(this.lblPwrOnCount);
            this.gbDeviceLogs.Location = new System.Drawing.Point(12, 12);
            this.gbDeviceLogs.Name = "gbDeviceLogs";
            this.gbDeviceLogs.Size = new System.Drawing.Size(458, 137);
            this.gbDeviceLogs.TabIndex = 0;
            this.gbDeviceLogs.TabStop = false;
            this.gbDeviceLogs.Text = "Device Logs";
            // 
            // lblBatteryProtectionDeactivatedCountVal
            // 
            this.lblBatteryProtectionDeactivatedCountVal.AutoSize = true;
            this.lblBatteryProtectionDeactivatedCountVal.Location = new System.Drawing.Point(185, 114);
            this.lblBatteryProtectionDeactivatedCountVal.Name = "lblBatteryProtectionDeactivatedCountVal";
            this.lblBatteryProtectionDeactivatedCountVal.Size = new System.Drawing.Size(13, 13);
            this.lblBatteryProtectionDeactivatedCountVal.TabIndex = 21;
            this.lblBatteryProtectionDeactivatedCountVal.Text = "0";
            // 
            // lblBatteryProtectionDeactivatedCount
            // 
            this.lblBatteryProtectionDeactivatedCount.AutoSize = true;
            this.lblBatteryProtectionDeactivatedCount.Location = new System.Drawing.Point(6, 114);
            this.lblBatteryProtectionDeactivatedCount.Name = "lblBatteryProtectionDeactivatedCount";
            this.lblBatteryProtectionDeactivatedCount.Size = new System.Drawing.Size(177, 13);
            this.lblBatteryProtectionDeactivatedCount.TabIndex = 20;
            this.lblBatteryProtectionDeactivatedCount.Text = "Batt Protection Deactivated Counts:";
            // 
            // lblChargingFailedCountVal
            // 
            this.lblChargingFailedCountVal.AutoSize = true;
            this.lblChargingFailedCountVal.Location = new System.Drawing.Point(406, 95);
            this.lblChargingFailedCountVal.Name = "lblChargingFailedCountVal";
            this.lblChargingFailedCountVal.Size = new System.Drawing.Size(13, 13);
            this.lblChargingFailedCountVal.TabIndex = 19;
            this.lblChargingFailedCountVal.Text = "0";
            // 
            // lblChargingFailedCount
            // 
            this.lblChargingFailedCount.AutoSize = true;
            this.lblChargingFailedCount.Location = new System.Drawing.Point(268, 95);
            this.lblChargingFailedCount.Name = "lblChargingFailedCount";
            this.lblChargingFailedCount.Size = new System.Drawing.Size(119, 13);
            this.lblChargingFailedCount.TabIndex = 18;
            this.lblChargingFailedCount.Text = "Charging Failed Counts:";
            // 
            // lblLowPowerOffCountVal
            // 
            this.lblLowPowerOffCountVal.AutoSize = true;
            this.lblLowPowerOffCountVal.Location = new System.Drawing.Point(185, 95);
            this.lblLowPowerOffCountVal.Name = "lblLowPowerOffCountVal";
            this.lblLowPowerOffCountVal.Size = new System.Drawing.Size(13, 13);
            this.lblLowPowerOffCountVal.TabIndex = 17;
            this.lblLowPowerOffCountVal.Text = "0";
            // 
            // lblLowPowerOffCount
            // 
            this.lblLowPowerOffCount.AutoSize = true;
            this.lblLowPowerOffCount.Location = new System.Drawing.Point(6, 95);
            this.lblLowPowerOffCount.Name = "lblLowPowerOffCount";
            this.lblLowPowerOffCount.Size = new System.Drawing.Size(116, 13);
            this.lblLowPowerOffCount.TabIndex = 16;
            this.lblLowPowerOffCount.Text = "Low Power Off Counts:";
            // 
            // lblTotalDistanceVal
            // 
            this.lblTotalDistanceVal.AutoSize = true;
            this.lblTotalDistanceVal.Location = new System.Drawing.Point(406, 76);
            this.lblTotalDistanceVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblTotalDistanceVal.Name = "lblTotalDistanceVal";
            this.lblTotalDistanceVal.Size = new System.Drawing.Size(13, 13);
            this.lblTotalDistanceVal.TabIndex = 15;
            this.lblTotalDistanceVal.Text = "0";
            // 
            // lblTotalDistance
            // 
            this.lblTotalDistance.AutoSize = true;
            this.lblTotalDistance.Location = new System.Drawing.Point(268, 76);
            this.lblTotalDistance.Margin = new System.Windows.Forms.Padding(3);
            this.lblTotalDistance.Name = "lblTotalDistance";
            this.lblTotalDistance.Size = new System.Drawing.Size(96, 13);
            this.lblTotalDistance.TabIndex = 14;
            this.lblTotalDistance.Text = "Total Distance (m):";
            // 
            // lblMaxTempVal
            // 
            this.lblMaxTempVal.AutoSize = true;
            this.lblMaxTempVal.Location = new System.Drawing.Point(406, 57);
            this.lblMaxTempVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblMaxTempVal.Name = "lblMaxTempVal";
            this.lblMaxTempVal.Size = new System.Drawing.Size(13, 13);
            this.lblMaxTempVal.TabIndex = 13;
            this.lblMaxTempVal.Text = "0";
            // 
            // lblMinTempVal
            // 
            this.lblMinTempVal.AutoSize = true;
            this.lblMinTempVal.Location = new System.Drawing.Point(406, 38);
            this.lblMinTempVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblMinTempVal.Name = "lblMinTempVal";
            this.lblMinTempVal.Size = new System.Drawing.Size(13, 13);
            this.lblMinTempVal.TabIndex = 12;
            this.lblMinTempVal.Text = "0";
            // 
            // lblMaxSpeedVal
            // 
            this.lblMaxSpeedVal.AutoSize = true;
            this.lblMaxSpeedVal.Location = new System.Drawing.Point(406, 19);
            this.lblMaxSpeedVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblMaxSpeedVal.Name = "lblMaxSpeedVal";
            this.lblMaxSpeedVal.Size = new System.Drawing.Size(13, 13);
            this.lblMaxSpeedVal.TabIndex = 11;
            this.lblMaxSpeedVal.Text = "0";
            // 
            // lblMaxTemp
            // 
            this.lblMaxTemp.AutoSize = true;
            this.lblMaxTemp.Location = new System.Drawing.Point(268, 57);
            this.lblMaxTemp.Margin = new System.Windows.Forms.Padding(3);
            this.lblMaxTemp.Name = "lblMaxTemp";
            this.lblMaxTemp.Size = new System.Drawing.Size(132, 13);
            this.lblMaxTemp.TabIndex = 10;
            this.lblMaxTemp.Text = "Max Temperature (Deg C):";
            // 
            // lblMinTemp
            // 
            this.lblMinTemp.AutoSize = true;
            this.lblMinTemp.Location = new System.Drawing.Point(268, 38);
            this.lblMinTemp.Margin = new System.Windows.Forms.Padding(3);
            this.lblMinTemp.Name = "lblMinTemp";
            this.lblMinTemp.Size = new System.Drawing.Size(129, 13);
            this.lblMinTemp.TabIndex = 9;
            this.lblMinTemp.Text = "Min Temperature (Deg C):";
            // 
            // lblMaxSpeed
            // 
            this.lblMaxSpeed.AutoSize = true;
            this.lblMaxSpeed.Location = new System.Drawing.Point(268, 19);
            this.lblMaxSpeed.Margin = new System.Windows.Forms.Padding(3);
            this.lblMaxSpeed.Name = "lblMaxSpeed";
            this.lblMaxSpeed.Size = new System.Drawing.Size(125, 13);
            this.lblMaxSpeed.TabIndex = 8;
            this.lblMaxSpeed.Text = "Max Line Speed (m/min):";
            // 
            // lblMaxOnDurVal
            // 
            this.lblMaxOnDurVal.AutoSize = true;
            this.lblMaxOnDurVal.Location = new System.Drawing.Point(185, 76);
            this.lblMaxOnDurVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblMaxOnDurVal.Name = "lblMaxOnDurVal";
            this.lblMaxOnDurVal.Size = new System.Drawing.Size(74, 13);
            this.lblMaxOnDurVal.TabIndex = 7;
            this.lblMaxOnDurVal.Text = "000h 00m 00s";
            // 
            // lblMaxOnDur
            // 
            this.lblMaxOnDur.AutoSize = true;
            this.lblMaxOnDur.Location = new System.Drawing.Point(6, 76);
            this.lblMaxOnDur.Margin = new System.Windows.Forms.Padding(3);
            this.lblMaxOnDur.Name = "lblMaxOnDur";
            this.lblMaxOnDur.Size = new System.Drawing.Size(90, 13);
            this.lblMaxOnDur.TabIndex = 6;
            this.lblMaxOnDur.Text = "Max On Duration:";
            // 
            // lblLifetimeOnDurVal
            // 
            this.lblLifetimeOnDurVal.AutoSize = true;
            this.lblLifetimeOnDurVal.Location = new System.Drawing.Point(185, 57);
            this.lblLifetimeOnDurVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblLifetimeOnDurVal.Name = "lblLifetimeOnDurVal";
            this.lblLifetimeOnDurVal.Size = new System.Drawing.Size(74, 13);
            this.lblLifetimeOnDurVal.TabIndex = 5;
            this.lblLifetimeOnDurVal.Text = "000h 00m 00s";
            // 
            // lblLifetimeOnDur
            // 
            this.lblLifetimeOnDur.AutoSize = true;
            this.lblLifetimeOnDur.Location = new System.Drawing.Point(6, 57);
            this.lblLifetimeOnDur.Margin = new System.Windows.Forms.Padding(3);
            this.lblLifetimeOnDur.Name = "lblLifetimeOnDur";
            this.lblLifetimeOnDur.Size = new System.Drawing.Size(106, 13);
            this.lblLifetimeOnDur.TabIndex = 4;
            this.lblLifetimeOnDur.Text = "Lifetime On Duration:";
            // 
            // lblAutoPwrOffCountVal
            // 
            this.lblAutoPwrOffCountVal.AutoSize = true;
            this.lblAutoPwrOffCountVal.Location = new System.Drawing.Point(185, 38);
            this.lblAutoPwrOffCountVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblAutoPwrOffCountVal.Name = "lblAutoPwrOffCountVal";
            this.lblAutoPwrOffCountVal.Size = new System.Drawing.Size(13, 13);
            this.lblAutoPwrOffCountVal.TabIndex = 3;
            this.lblAutoPwrOffCountVal.Text = "0";
            // 
            // lblAutoPwrOffCount
            // 
            this.lblAutoPwrOffCount.AutoSize = true;
            this.lblAutoPwrOffCount.Location = new System.Drawing.Point(6, 38);
            this.lblAutoPwrOffCount.Margin = new System.Windows.Forms.Padding(3);
            this.lblAutoPwrOffCount.Name = "lblAutoPwrOffCount";
            this.lblAutoPwrOffCount.Size = new System.Drawing.Size(118, 13);
            this.lblAutoPwrOffCount.TabIndex = 2;
            this.lblAutoPwrOffCount.Text = "Auto Power Off Counts:";
            // 
            // lblPwrOnCountVal
            // 
            this.lblPwrOnCountVal.AutoSize = true;
            this.lblPwrOnCountVal.Location = new System.Drawing.Point(185, 19);
            this.lblPwrOnCountVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblPwrOnCountVal.Name = "lblPwrOnCountVal";
            this.lblPwrOnCountVal.Size = new System.Drawing.Size(13, 13);
            this.lblPwrOnCountVal.TabIndex = 1;
            this.lblPwrOnCountVal.Text = "0";
            // 
            // lblPwrOnCount
            // 
            this.lblPwrOnCount.AutoSize = true;
            this.lblPwrOnCount.Location = new System.Drawing.Point(6, 19);
            this.lblPwrOnCount.Margin = new System.Windows.Forms.Padding(3);
            this.lblPwrOnCount.Name = "lblPwrOnCount";
            this.lblPwrOnCount.Size = new System.Drawing.Size(93, 13);
            this.lblPwrOnCount.TabIndex = 0;
            this.lblPwrOnCount.Text = "Power On Counts:";
            // 
            // gbPasswordSettings
            // 
            this.gbPasswordSettings.Controls.Add(this.tbMasterPassword);
            this.gbPasswordSettings.Controls.Add(this.tbCalPassword);
            this.gbPasswordSettings.Controls.Add(this.lblMasterPassword);
            this.gbPasswordSettings.Controls.Add(this.lblCalPassword);
            this.gbPasswordSettings.Location = new System.Drawing.Point(12, 155);
            this.gbPasswordSettings.Name = "gbPasswordSettings";
            this.gbPasswordSettings.Size = new System.Drawing.Size(220, 82);
            this.gbPasswordSettings.TabIndex = 1;
            this.gbPasswordSettings.TabStop = false;
            this.gbPasswordSettings.Text = "Passwords Settings";
            // 
            // tbMasterPassword
            // 
            this.tbMasterPassword.Location = new System.Drawing.Point(120, 44);
            this.tbMasterPassword.MaxLength = 4;
            this.tbMasterPassword.Name = "tbMasterPassword";
            this.tbMasterPassword.Size = new System.Drawing.Size(94, 20);
            this.tbMasterPassword.TabIndex = 3;
            // 
            // tbCalPassword
            // 
            this.tbCalPassword.Location = new System.Drawing.Point(120, 18);
            this.tbCalPassword.MaxLength = 4;
            this.tbCalPassword.Name = "tbCalPassword";
            this.tbCalPassword.Size = new System.Drawing.Size(94, 20);
            this.tbCalPassword.TabIndex = 2;
            // 
            // lblMasterPassword
            // 
            this.lblMasterPassword.AutoSize = true;
            this.lblMasterPassword.Location = new System.Drawing.Point(6, 47);
            this.lblMasterPassword.Name = "lblMasterPassword";
            this.lblMasterPassword.Size = new System.Drawing.Size(91, 13);
            this.lblMasterPassword.TabIndex = 1;
            this.lblMasterPassword.Text = "Master Password:";
            // 
            // lblCalPassword
            // 
            this.lblCalPassword.AutoSize = true;
            this.lblCalPassword.Location = new System.Drawing.Point(6, 21);
            this.lblCalPassword.Name = "lblCalPassword";
            this.lblCalPassword.Size = new System.Drawing.Size(108, 13);
            this.lblCalPassword.TabIndex = 0;
            this.lblCalPassword.Text = "Calibration Password:";
            // 
            // gbEvaluationSettings
            // 
            this.gbEvaluationSettings.Controls.Add(this.tbEvalDistance);
            this.gbEvaluationSettings.Controls.Add(this.lblEvalDistance);
            this.gbEvaluationSettings.Controls.Add(this.cbEnableEvaluation);
            this.gbEvaluationSettings.Location = new System.Drawing.Point(238, 155);
            this.gbEvaluationSettings.Name = "gbEvaluationSettings";
            this.gbEvaluationSettings.Size = new System.Drawing.Size(232, 82);
            this.gbEvaluationSettings.TabIndex = 2;
            this.gbEvaluationSettings.TabStop = false;
            this.gbEvaluationSettings.Text = "Evaluation Settings";
            // 
            // tbEvalDistance
            // 
            this.tbEvalDistance.Location = new System.Drawing.Point(131, 44);
            this.tbEvalDistance.Name = "tbEvalDistance";
            this.tbEvalDistance.Size = new System.Drawing.Size(80, 20);
            this.tbEvalDistance.TabIndex = 2;
            // 
            // lblEvalDistance
            // 
            this.lblEvalDistance.AutoSize = true;
            this.lblEvalDistance.Location = new System.Drawing.Point(6, 47);
            this.lblEvalDistance.Name = "lblEvalDistance";
            this.lblEvalDistance.Size = new System.Drawing.Size(122, 13);
            this.lblEvalDistance.TabIndex = 1;
            this.lblEvalDistance.Text = "Evaluation Distance (m):";
            // 
            // cbEnableEvaluation
            // 
            this.cbEnableEvaluation.AutoSize = true;
            this.cbEnableEvaluation.Location = new System.Drawing.Point(7, 16);
            this.cbEnableEvaluation.Name = "cbEnableEvaluation";
            this.cbEnableEvaluation.Size = new System.Drawing.Size(112, 17);
            this.cbEnableEvaluation.TabIndex = 0;
            this.cbEnableEvaluation.Text = "Enable Evaluation";
            this.cbEnableEvaluation.UseVisualStyleBackColor = true;
            this.cbEnableEvaluation.CheckedChanged += new System.EventHandler(this.cbEnableEvaluation_CheckedChanged);
            // 
            // gbOtherSetting
            // 
            this.gbOtherSetting.Controls.Add(this.tbSerial);
            this.gbOtherSetting.Controls.Add(this.lblSerial);
            this.gbOtherSetting.Location = new System.Drawing.Point(12, 324);
            this.gbOtherSetting.Name = "gbOtherSetting";
            this.gbOtherSetting.Size = new System.Drawing.Size(458, 54);
            this.gbOtherSetting.TabIndex = 3;
            this.gbOtherSetting.TabStop = false;
            this.gbOtherSetting.Text = "Other Setting";
            // 
            // tbSerial
            // 
            this.tbSerial.Location = new System.Drawing.Point(119, 17);
            this.tbSerial.MaxLength = 8;
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.Size = new System.Drawing.Size(80, 20);
            this.tbSerial.TabIndex = 1;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(8, 20);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(73, 13);
            this.lblSerial.TabIndex = 0;
            this.lblSerial.Text = "Device Serial:";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(293, 387);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(374, 387);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSaveDisabledInfo
            // 
            this.lblSaveDisabledInfo.AutoSize = true;
            this.lblSaveDisabledInfo.ForeColor = System.Drawing.Color.Red;
            this.lblSaveDisabledInfo.Location = new System.Drawing.Point(12, 392);
            this.lblSaveDisabledInfo.Name = "lblSaveDisabledInfo";
            this.lblSaveDisabledInfo.Size = new System.Drawing.Size(214, 13);
            this.lblSaveDisabledInfo.TabIndex = 6;
            this.lblSaveDisabledInfo.Text = "Log Recording in progress, Save is disabled";
            // 
            // gbFactoryCalSetting
            // 
            this.gbFactoryCalSetting.Controls.Add(this.btnGetCurrentCal);
            this.gbFactoryCalSetting.Controls.Add(this.tbFactoryCal);
            this.gbFactoryCalSetting.Controls.Add(this.lblCalFactor);
            this.gbFactoryCalSetting.Location = new System.Drawing.Point(12, 243);
            this.gbFactoryCalSetting.Name = "gbFactoryCalSetting";
            this.gbFactoryCalSetting.Size = new System.Drawing.Size(220, 75);
            this.gbFactoryCalSetting.TabIndex = 7;
            this.gbFactoryCalSetting.TabStop = false;
            this.gbFactoryCalSetting.Text = "Factory Calibration Setting";
            // 
            // btnGetCurrentCal
            // 
            this.btnGetCurrentCal.Location = new System.Drawing.Point(60, 46);
            this.btnGetCurrentCal.Name = "btnGetCurrentCal";
            this.btnGetCurrentCal.Size = new System.Drawing.Size(112, 23);
            this.btnGetCurrentCal.TabIndex = 2;
            this.btnGetCurrentCal.Text = "Get Current Factor";
            this.btnGetCurrentCal.UseVisualStyleBackColor = true;
            this.btnGetCurrentCal.Click += new System.EventHandler(this.btnGetCurrentCal_Click);
            // 
            // tbFactoryCal
            // 
            this.tbFactoryCal.Location = new System.Drawing.Point(120, 17);
            this.tbFactoryCal.Name = "tbFactoryCal";
            this.tbFactoryCal.Size = new System.Drawing.Size(94, 20);
            this.tbFactoryCal.TabIndex = 1;
            // 
            // lblCalFactor
            // 
            this.lblCalFactor.AutoSize = true;
            this.lblCalFactor.Location = new System.Drawing.Point(7, 20);
            this.lblCalFactor.Name = "lblCalFactor";
            this.lblCalFactor.Size = new System.Drawing.Size(92, 13);
            this.lblCalFactor.TabIndex = 0;
            this.lblCalFactor.Text = "Calibration Factor:";
            // 
            // gbAutoPwrOffSetting
            // 
            this.gbAutoPwrOffSetting.Controls.Add(this.tbIdleTimeClient);
            this.gbAutoPwrOffSetting.Controls.Add(this.tbIdleTime);
            this.gbAutoPwrOffSetting.Controls.Add(this.lblIdleTimeClient);
            this.gbAutoPwrOffSetting.Controls.Add(this.lblIdleTime);
            this.gbAutoPwrOffSetting.Location = new System.Drawing.Point(238, 243);
            this.gbAutoPwrOffSetting.Name = "gbAutoPwrOffSetting";
            this.gbAutoPwrOffSetting.Size = new System.Drawing.Size(232, 75);
            this.gbAutoPwrOffSetting.TabIndex = 8;
            this.gbAutoPwrOffSetting.TabStop = false;
            this.gbAutoPwrOffSetting.Text = "Auto Power Off Settings";
            // 
            // tbIdleTimeClient
            // 
            this.tbIdleTimeClient.Location = new System.Drawing.Point(131, 43);
            this.tbIdleTimeClient.Name = "tbIdleTimeClient";
            this.tbIdleTimeClient.Size = new System.Drawing.Size(80, 20);
            this.tbIdleTimeClient.TabIndex = 3;
            // 
            // tbIdleTime
            // 
            this.tbIdleTime.Location = new System.Drawing.Point(131, 17);
            this.tbIdleTime.Name = "tbIdleTime";
            this.tbIdleTime.Size = new System.Drawing.Size(80, 20);
            this.tbIdleTime.TabIndex = 2;
            // 
            // lblIdleTimeClient
            // 
            this.lblIdleTimeClient.AutoSize = true;
            this.lblIdleTimeClient.Location = new System.Drawing.Point(7, 46);
            this.lblIdleTimeClient.Name = "lblIdleTimeClient";
            this.lblIdleTimeClient.Size = new System.Drawing.Size(122, 13);
            this.lblIdleTimeClient.TabIndex = 1;
            this.lblIdleTimeClient.Text = "Idle Time w/ client (min):";
            // 
            // lblIdleTime
            // 
            this.lblIdleTime.AutoSize = true;
            this.lblIdleTime.Location = new System.Drawing.Point(7, 20);
            this.lblIdleTime.Name = "lblIdleTime";
            this.lblIdleTime.Size = new System.Drawing.Size(78, 13);
            this.lblIdleTime.TabIndex = 0;
            this.lblIdleTime.Text = "Idle Time (min):";
            // 
            // MasterSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 422);
            this.Controls.Add(this.gbAutoPwrOffSetting);
            this.Controls.Add(this.gbFactoryCalSetting);
            this.Controls.Add(this.lblSaveDisabledInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbOtherSetting);
            this.Controls.Add(this.gbEvaluationSettings);
            this.Controls.Add(this.gbPasswordSettings);
            this.Controls.Add(this.gbDeviceLogs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MasterSetupForm";
            this.Text = "Master Setup";
            this.gbDeviceLogs.ResumeLayout(false);
            this.gbDeviceLogs.PerformLayout();
            this.gbPasswordSettings.ResumeLayout(false);
            this.gbPasswordSettings.PerformLayout();
            this.gbEvaluationSettings.ResumeLayout(false);
            this.gbEvaluationSettings.PerformLayout();
            this.gbOtherSetting.ResumeLayout(false);
            this.gbOtherSetting.PerformLayout();
            this.gbFactoryCalSetting.ResumeLayout(false);
            this.gbFactoryCalSetting.PerformLayout();
            this.gbAutoPwrOffSetting.ResumeLayout(false);
            this.gbAutoPwrOffSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbDeviceLogs;
        private System.Windows.Forms.Label lblPwrOnCountVal;
        private System.Windows.Forms.Label lblPwrOnCount;
        private System.Windows.Forms.GroupBox gbPasswordSettings;
        private System.Windows.Forms.TextBox tbMasterPassword;
        private System.Windows.Forms.TextBox tbCalPassword;
        private System.Windows.Forms.Label lblMasterPassword;
        private System.Windows.Forms.Label lblCalPassword;
        private System.Windows.Forms.GroupBox gbEvaluationSettings;
        private System.Windows.Forms.TextBox tbEvalDistance;
        private System.Windows.Forms.Label lblEvalDistance;
        private System.Windows.Forms.CheckBox cbEnableEvaluation;
        private System.Windows.Forms.GroupBox gbOtherSetting;
        private System.Windows.Forms.TextBox tbSerial;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblMaxOnDur;
        private System.Windows.Forms.Label lblLifetimeOnDurVal;
        private System.Windows.Forms.Label lblLifetimeOnDur;
        private System.Windows.Forms.Label lblAutoPwrOffCountVal;
        private System.Windows.Forms.Label lblAutoPwrOffCount;
        private System.Windows.Forms.Label lblMaxTemp;
        private System.Windows.Forms.Label lblMinTemp;
        private System.Windows.Forms.Label lblMaxSpeed;
        private System.Windows.Forms.Label lblMaxOnDurVal;
        private System.Windows.Forms.Label lblMaxTempVal;
        private System.Windows.Forms.Label lblMinTempVal;
        private System.Windows.Forms.Label lblMaxSpeedVal;
        private System.Windows.Forms.Label lblSaveDisabledInfo;
        private System.Windows.Forms.ToolTip toolTipMasterSetupForm;
        private System.Windows.Forms.Label lblTotalDistanceVal;
        private System.Windows.Forms.Label lblTotalDistance;
        private System.Windows.Forms.GroupBox gbFactoryCalSetting;
        private System.Windows.Forms.Button btnGetCurrentCal;
        private System.Windows.Forms.TextBox tbFactoryCal;
        private System.Windows.Forms.Label lblCalFactor;
        private System.Windows.Forms.GroupBox gbAutoPwrOffSetting;
        private System.Windows.Forms.TextBox tbIdleTimeClient;
        private System.Windows.Forms.TextBox tbIdleTime;
        private System.Windows.Forms.Label lblIdleTimeClient;
        private System.Windows.Forms.Label lblIdleTime;
        private System.Windows.Forms.Label lblChargingFailedCountVal;
        private System.Windows.Forms.Label lblChargingFailedCount;
        private System.Windows.Forms.Label lblLowPowerOffCountVal;
        private System.Windows.Forms.Label lblLowPowerOffCount;
        private System.Windows.Forms.Label lblBatteryProtectionDeactivatedCountVal;
        private System.Windows.Forms.Label lblBatteryProtectionDeactivatedCount;
    }
}
