/*
 * Lets a user view device usage logs and edit device control settings: factory calibration factor,
 * two 4-character passwords, evaluation mode and distance, serial, and two auto power-off idle
 * times. The owner fills the dialog through updateValues, which also refreshes the logs via
 * updateDeviceLogs and decides whether Save is available. btnSave_Click checks each field, gathers
 * every problem into one message, and copies accepted values into the public n-prefixed
 * properties. It sets DialogResult.OK and closes only when all fields pass. Idle times are shown
 * in minutes but held in seconds, and distance labels follow the owner's chosen unit.
 */
using System;
using System.Windows.Forms;


namespace WirelessDepthTracker
{
    public partial class MasterSetupForm : Form
    {
        /// <summary>
        /// Owner form, read here for its distance unit setting.
        /// </summary>
        private MainForm ownerForm;
        /// <summary>
        /// Source of the editable settings shown in the dialog; also compared against on save to
        /// detect a serial change.
        /// </summary>
        private ControlParameter controlParam;
        /// <summary>
        /// Only read to fill the calibration box with the live factor.
        /// </summary>
        private CommonParameter commonParam;
        /// <summary>
        /// Source of the read-only log counters and durations.
        /// </summary>
        private SystemParameter sysParam;
        /// <summary>
        /// Results of a save. Each is written as soon as its own field passes, so after a failed
        /// save some may already hold new values; DialogResult.OK is what marks the whole set as
        /// checked.
        /// </summary>
        public double nFactoryCal { get; private set; }
        public string nCalPassword { get; private set; }
        public string nMasterPassword { get; private set; }
        public bool nEvaluationMode { get; private set; }
        public uint nEvaluationDistance { get; private set; }
        public string nSerialNumber { get; private set; }
        /// <summary>
        /// Both idle times are held in seconds, so 5 minutes entered becomes 300.
        /// </summary>
        public uint nAutoPwrOffIdleTime { get; private set; }
        public uint nAutoPwrOffClientIdleTime { get; private set; }

        /// <summary>
        /// Keeps references to the parameter objects rather than copies, so later updateValues
        /// calls show their current contents.
        /// </summary>
        public MasterSetupForm(MainForm owner, CommonParameter cmPar, ControlParameter ctPar, SystemParameter sPar)
        {
            InitializeComponent();
            ownerForm = owner;
            commonParam = cmPar;
            controlParam = ctPar;
            sysParam = sPar;

            toolTipMasterSetupForm.SetToolTip(this.tbFactoryCal, "Enter Factory calibration factor value, use Get Current Factor button to get current factor");
            toolTipMasterSetupForm.SetToolTip(this.tbCalPassword, "Enter Calibration Setting Password, Must be 4 Character long");
            toolTipMasterSetupForm.SetToolTip(this.tbMasterPassword, "Enter Master Setting Password, Must be 4 Character long");
            toolTipMasterSetupForm.SetToolTip(this.cbEnableEvaluation, "Enable/Disable Evaluation Mode");
            toolTipMasterSetupForm.SetToolTip(this.tbEvalDistance, "Evaluation distance when evaluation mode will expired, compared to total meters");
            toolTipMasterSetupForm.SetToolTip(this.tbSerial, "Device serial number, will appear also as Bluetooth Device Name");
            toolTipMasterSetupForm.SetToolTip(this.tbIdleTime, "Enter the amount of time to wait before the device power off itself, when no clients are connected");
            toolTipMasterSetupForm.SetToolTip(this.tbIdleTimeClient, "Enter the amount of time to wait before the device power off itself, when there are clients connected but no activity");
        }

        /// <summary>
        /// Reloads every control from the parameter objects. totalMeters is a meter count converted
        /// for display, and allowSave toggles Save and its red notice together.
        /// </summary>
        public void updateValues(uint totalMeters, bool allowSave)
        {
            this.updateDeviceLogs();
            this.tbFactoryCal.Text = controlParam.FactoryCalFactor.ToString();
            this.tbCalPassword.Text = controlParam.CalSetupPins;
            this.tbMasterPassword.Text = controlParam.MasterSetupPins;
            // Changing Checked here raises cbEnableEvaluation_CheckedChanged, which may rewrite
            // the distance box; the following lines set its enabled state and text again either
            // way.
            this.cbEnableEvaluation.Checked = controlParam.EvaluationMode;
            if (controlParam.EvaluationMode)
                this.tbEvalDistance.Enabled = true;
            else
                this.tbEvalDistance.Enabled = false;
            this.tbEvalDistance.Text = controlParam.EvaluationDistance.ToString();
            this.tbSerial.Text = controlParam.SerialNumber;
            // Divides the stored seconds by 60 for display; btnSave_Click multiplies by 60 on the
            // way back.
            this.tbIdleTime.Text = string.Format("{0}", controlParam.AutoPwrOffIdleTime / 60);
            this.tbIdleTimeClient.Text = string.Format("{0}", controlParam.AutoPwrOffClientIdleTime / 60);

            if (ownerForm.Unit == MainForm.DistanceUnit.METER)
            {
                this.lblMaxSpeed.Text = "Max Line Speed (m/min):";
                this.lblTotalDistance.Text = "Total Distance (m):";
                this.lblEvalDistance.Text = "Evaluation Distance (m):";
                this.lblTotalDistanceVal.Text = string.Format("{0}", totalMeters);
            }
            else
            {
                this.lblMaxSpeed.Text = "Max Line Speed (ft/min):";
                this.lblTotalDistance.Text = "Total Distance (ft):";
                this.lblEvalDistance.Text = "Evaluation Distance (ft):";
                // Feet come from dividing the meter total by the owner's conversion constant,
                // shown as a whole number by F0.
                this.lblTotalDistanceVal.Text = string.Format("{0:F0}", totalMeters / MainForm.FT_TO_M);
            }
            this.btnSave.Enabled = allowSave;
            this.lblSaveDisabledInfo.Visible = !allowSave;
        }

        /// <summary>
        /// Durations show only the units they need: 45 gives "45 s", 125 gives "2 m 5 s", and 3725
        /// gives "1 h 2 m 5 s" (3725/3600 = 1, 125/60 = 2, 3725%60 = 5).
        /// </summary>
        public void updateDeviceLogs()
        {
            this.lblPwrOnCountVal.Text = sysParam.PowerOnCycleCount.ToString();
            this.lblAutoPwrOffCountVal.Text = sysParam.AutoPowerOffCount.ToString();
            uint time = sysParam.LifetimeOnDuration;
            if (time < 60)
                this.lblLifetimeOnDurVal.Text = string.Format("{0} s", time);
            else if (time < 3600)
                this.lblLifetimeOnDurVal.Text = string.Format("{0} m {1} s", time / 60, time % 60);
            else
                this.lblLifetimeOnDurVal.Text = string.Format("{0} h {1} m {2} s", time / 3600, (time % 3600) / 60, time % 60);
            time = sysParam.MaxDeviceOnDuration;
            if (time < 60)
                this.lblMaxOnDurVal.Text = string.Format("{0} s", time);
            else if (time < 3600)
                this.lblMaxOnDurVal.Text = string.Format("{0} m {1} s", time / 60, time % 60);
            else
                this.lblMaxOnDurVal.Text = string.Format("{0} h {1} m {2} s", time / 3600, (time % 3600) / 60, time % 60);
            // Speed and temperatures are shown with two decimals.
            this.lblMaxSpeedVal.Text = string.Format("{0:F2}", sysParam.MaxLineSpeed);
            this.lblMinTempVal.Text = string.Format("{0:F2}", sysParam.MinAmbientTemperature);
            this.lblMaxTempVal.Text = string.Format("{0:F2}", sysParam.MaxAmbientTemperature);
            this.lblLowPowerOffCountVal.Text = sysParam.BatteryLowPowerOffCount.ToString();
            this.lblChargingFailedCountVal.Text = sysParam.ChargingFailedCount.ToString();
            this.lblBatteryProtectionDeactivatedCountVal.Text = sysParam.BatteryProtectionDeactivatedCount.ToString();
        }

        /// <summary>
        /// Sets the Cancel result before closing, so the caller can tell nothing was accepted.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Checks every field instead of stopping at the first failure, adding one line per problem
        /// to warning so the user sees them all in one box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            bool valid = true;
            string warning = "";

            double cal;
            if (double.TryParse(this.tbFactoryCal.Text, out cal))
                nFactoryCal = cal;
            else
            {
                valid = false;
                warning += "- Invalid Factory Calibration factor value, please enter numeric value.\n";
            }
            // Passwords must be exactly 4 characters; the text boxes cap input at 4, so this
            // rejects only shorter or empty ones.
            if (this.tbCalPassword.Text.Length == 4)
                nCalPassword = this.tbCalPassword.Text;
            else
            {
                valid = false;
                warning += "- Calibration Setting Password too short, Must be 4 character long!\n";
            }
            if (this.tbMasterPassword.Text.Length == 4)
                nMasterPassword = this.tbMasterPassword.Text;
            else
            {
                valid = false;
                warning += "- Master Setting Password is too short, must be 4 character long!\n";
            }
            nEvaluationMode = this.cbEnableEvaluation.Checked;
            uint evalDist;
            if (uint.TryParse(this.tbEvalDistance.Text, out evalDist))
            {
                if (evalDist >= 0)
                    nEvaluationDistance = evalDist;
                else
                {
                    valid = false;
                    warning += "- Invalid evaluation distance value, must be positive number!\n";
                }
            }
            else
            {
                valid = false;
                warning += "- Invalid evaluation distance value, please enter positive numeric value!\n";
            }
            // A serial shorter than 8 characters is padded with trailing spaces to 8, so "AB12"
            // gains four spaces; the box caps input at 8.
            if (this.tbSerial.Text.Length > 0)
            {
                nSerialNumber = this.tbSerial.Text;
                if (nSerialNumber.Length < 8)
                {
                    for (int i = nSerialNumber.Length; i < 8; i++)
                        nSerialNumber += " ";
                }
            }
            else
            {
                valid = false;
                warning += "- Serial Number cannot be empty, please enter at least 1 character.\n";
            }
            uint idleTime;
            if (uint.TryParse(this.tbIdleTime.Text, out idleTime))
            {
                // Zero is rejected, so an accepted idle time is at least one minute (60 s).
                if (idleTime > 0)
                    nAutoPwrOffIdleTime = idleTime * 60;
                else
                {
                    valid = false;
                    warning += "- Invalid Idle time value, must be greater than 0!\n";
                }
            }
            else
            {
                valid = false;
                warning += "- Invalid Idle time value, please enter positive numeric value!\n";
            }
            uint idleTimeClient;
            if (uint.TryParse(this.tbIdleTimeClient.Text, out idleTimeClient))
            {
                if (idleTimeClient > 0)
                    nAutoPwrOffClientIdleTime = idleTimeClient * 60;
                else
                {
                    valid = false;
                    warning += "- Invalid Idle time w/ client value, must be greater than 0!\n";
                }
            }
            else
            {
                valid = false;
                warning += "- Invalid Idle time w/ client value, please enter positive numeric value!\n";
            }
            // DialogResult is set before the optional notice, so the OK result stands once Close
            // runs.
            if (valid)
            {
                this.DialogResult = DialogResult.OK;
                // The padded serial is compared with the stored one to decide whether to show the
                // power-cycle notice.
                if (!nSerialNumber.Equals(controlParam.SerialNumber))
                    MessageBox.Show(this, "Device Serial Changed, This will be applied to Bluetooth Name after power cycle", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                // On failure the dialog stays open with the user's input intact.
                MessageBox.Show(this, warning, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unchecking puts the stored distance back into the disabled box, so edits made while it
        /// was enabled are dropped and save parses the stored value.
        /// </summary>
        private void cbEnableEvaluation_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnableEvaluation.Checked)
                this.tbEvalDistance.Enabled = true;
            else
            {
                this.tbEvalDistance.Enabled = false;
                this.tbEvalDistance.Text = controlParam.EvaluationDistance.ToString();
            }
        }

        /// <summary>
        /// Copies the live calibration factor into the box only; nothing is kept until Save
        /// succeeds.
        /// </summary>
        private void btnGetCurrentCal_Click(object sender, EventArgs e)
        {
            this.tbFactoryCal.Text = commonParam.CalFactor.ToString();
        }
    }
}
