/*
 * Lets the user edit depth-tracker datum and logging settings and shows read-only device
 * information. The caller fills the form with updateValues, which loads the boxes from the shared
 * CommonParameter and enables the input group for the current log mode. The two radio buttons then
 * swap which group is editable, and TextChanged handlers keep the "max log" labels and the
 * logging-position box in step as the user types. btnSave_Click parses and range-checks the boxes
 * into the public n* properties and closes with DialogResult.OK only when every checked field
 * passes; the form never writes back into commonParam itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class DtSetupForm : Form
    {
        /// <summary>
        /// Record count in distance mode; multiplied by the interval to get the displayed maximum,
        /// e.g. 0.5 × 2097152 = 1048576.00.
        /// </summary>
        private const double LOG_DISTANCE_MODE_CAPACITY = 2097152;
        /// <summary>
        /// Record count in time mode; one record per interval second, so interval 1 gives 4194304
        /// s, shown as "1165 h 5 m 4 s".
        /// </summary>
        private const uint LOG_TIME_MODE_CAPACITY = 4194304;
        private MainForm ownerForm;
        private CommonParameter commonParam;
        /// <summary>
        /// Results of a successful Save. Only the selected log mode's properties are written, so
        /// the other mode's properties keep whatever they held before.
        /// </summary>
        public double nDatum { get; set; }
        public double nDatumAlarmDistance { get; set; }
        public bool nChangeEncoderDirection { get; set; }
        public CommonParameter.LogType nCurrentLogType { get; set; }
        public double nLogDistanceInterval { get; set; }
        public double nDistanceIndicatorWarningDistance { get; set; }
        public uint nLogTimeInterval { get; set; }
        public uint nTimerIndicatorStopPeriod { get; set; }
        public uint nLogTimePosition { get; set; }
        /// <summary>
        /// Both log-mode groups start disabled; updateValues enables the one matching the stored
        /// log type.
        /// </summary>
        public DtSetupForm(MainForm owner, CommonParameter cmPar)
        {
            InitializeComponent();
            ownerForm = owner;
            commonParam = cmPar;
            enableLogTimeInput(false);
            enableLogDistanceInput(false);

            toolTipDtSetupForm.SetToolTip(this.tbDatum, "Datum is the offset from zero");
            toolTipDtSetupForm.SetToolTip(this.tbDatumAlarm, "Distance to datum where the warning message will be shown");
            toolTipDtSetupForm.SetToolTip(this.cbChangeEncoderDirection, "Select to change depth negative sign direction");
            toolTipDtSetupForm.SetToolTip(this.tbLogDistanceInterval, "Set the distance interval for log recording, " +
                                                                      "the logging point will be every interval from 0");
            toolTipDtSetupForm.SetToolTip(this.tbIndDistLogWarning, "Set the distance from every logging point where " +
                                                                    "the warning will be shown");
            toolTipDtSetupForm.SetToolTip(this.tbLogTimeInterval, "Set the time interval for log recording");
            toolTipDtSetupForm.SetToolTip(this.tbIndTimStopPeriod, "Set the stop period");
            toolTipDtSetupForm.SetToolTip(this.tbLogPosition, "Set the logging position");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Reloads every box from commonParam, discarding unsaved edits, and always resets the
        /// direction checkbox to unchecked. allowSave false disables Save and shows the red notice
        /// instead.
        /// </summary>
        public void updateValues(uint totalMeters, bool allowSave)
        {
            tbDatum.Text = String.Format("{0:F2}", commonParam.Datum);
            tbDatumAlarm.Text = String.Format("{0:F2}", commonParam.DatumAlarmDistance);
            cbChangeEncoderDirection.Checked = false;
            tbLogDistanceInterval.Text = String.Format("{0:F2}", commonParam.LogDistanceInterval);
            tbIndDistLogWarning.Text = String.Format("{0:F2}", commonParam.DistanceIndicatorWarningDistance);
            tbLogTimeInterval.Text = commonParam.LogTimeInterval.ToString();
            tbIndTimStopPeriod.Text = commonParam.TimerIndicatorStopPeriod.ToString();
            // Assigning text raises the TextChanged handlers, and the stop-period handler may
            // overwrite the position box; setting the position last restores the stored value.
            tbLogPosition.Text = commonParam.LogTimePosition.ToString();
            lblFirmwareVersion.Text = commonParam.FirmwareVersion;
            // rbLogDistance is checked by default, and setting Checked to its current value raises
            // no CheckedChanged, so the enable and max-label calls are made here directly. A log
            // type matching neither case leaves the enable state as it was.
            switch(commonParam.CurrentLogType)
            {
                case CommonParameter.LogType.LOG_TYPE_DISTANCE:
                    rbLogDistance.Checked = true;
                    enableLogDistanceInput(true);
                    enableLogTimeInput(false);
                    calculateAndDisplayMaxLogDistance(commonParam.LogDistanceInterval);
                    break;
                case CommonParameter.LogType.LOG_TYPE_TIME:
                    rbLogTime.Checked = true;
                    enableLogDistanceInput(false);
                    enableLogTimeInput(true);
                    calculateAndDisplayMaxLogTime(commonParam.LogTimeInterval);
                    break;
            }
            
            // Only the label suffixes change with the unit; the stored numbers are shown without
            // conversion.
            if (ownerForm.Unit == MainForm.DistanceUnit.METER)
            {
                lblTotalMeters.Text = String.Format("{0} m", totalMeters);
                lblDatum.Text = "Datum (m):";
                lblDatumAlarmDistance.Text = "Datum Alarm Distance (m):";
                lblLogDistanceInterval.Text = "Distance Interval (m):";
                lblIndDistLogWarning.Text = "Logging Warning Distance (m):";
            }
            else
            {
                // Total distance is divided by MainForm.FT_TO_M and rounded to whole feet by the
                // F0 format.
                lblTotalMeters.Text = String.Format("{0:F0} ft", totalMeters / MainForm.FT_TO_M);
                lblDatum.Text = "Datum (ft):";
                lblDatumAlarmDistance.Text = "Datum Alarm Distance (ft):";
                lblLogDistanceInterval.Text = "Distance Interval (ft):";
                lblIndDistLogWarning.Text = "Logging Warning Distance (ft):";
            }

            btnSave.Enabled = allowSave;
            lblSaveDisabledInfo.Visible = !allowSave;
        }

        /// <summary>
        /// Max distance is interval × LOG_DISTANCE_MODE_CAPACITY in both units; the unit only picks
        /// the suffix. For example, 0.25 gives "524288.00 m" or "524288.00 ft".
        /// </summary>
        private void calculateAndDisplayMaxLogDistance(double interval)
        {
            if (ownerForm.Unit == MainForm.DistanceUnit.METER)
            {
                lblMaxLogDistance.Text = String.Format("Max Log Distance: {0:F2} m", interval * LOG_DISTANCE_MODE_CAPACITY);
            }
            else
            {
                lblMaxLogDistance.Text = String.Format("Max Log Distance: {0:F2} ft", interval * LOG_DISTANCE_MODE_CAPACITY);
            }
        }

        private void calculateAndDisplayMaxLogTime(uint interval)
        {
            // Widening to ulong first keeps the product from wrapping in 32 bits; 1025 × 4194304
            // already exceeds uint.MaxValue. Because the capacity alone is over 3600, any nonzero
            // interval lands in the hours branch, and only 0 gives "0 s".
            ulong numSec = (ulong)interval * LOG_TIME_MODE_CAPACITY;
            if (numSec < 60)
            {
                lblMaxLogTime.Text = String.Format("Max Log Time: {0} s",
                    numSec
                    );
            }
            else if (numSec < 3600)
            {
                lblMaxLogTime.Text = String.Format("Max Log Time: {0} m {1} s", 
                    numSec / 60,
                    numSec % 60);
            }
            else
            {
                lblMaxLogTime.Text = String.Format("Max Log Time: {0} h {1} m {2} s",
                    numSec / 3600,
                    numSec % 3600 / 60,
                    numSec % 60);
            }
        }

        /// <summary>
        /// Disabling clears the max-distance label, but enabling does not refill it, so callers
        /// follow with calculateAndDisplayMaxLogDistance.
        /// </summary>
        private void enableLogDistanceInput(bool enable)
        {
            lblLogDistanceInterval.Enabled = enable;
            lblIndDistLogWarning.Enabled = enable;
            tbLogDistanceInterval.Enabled = enable;
            tbIndDistLogWarning.Enabled = enable;
            if (!enable)
            {
                lblMaxLogDistance.Text = "";
            }
        }

        /// <summary>
        /// The position box is enabled only when time mode is on and the stored stop period is
        /// nonzero. This reads commonParam, not the box, while tbIndStopPeriod_TextChanged handles
        /// live edits.
        /// </summary>
        private void enableLogTimeInput(bool enable)
        {
            lblLogTimeInterval.Enabled = enable;
            lblIndTimWarning.Enabled = enable;
            lblLogPosition.Enabled = enable;
            tbLogTimeInterval.Enabled = enable;
            tbIndTimStopPeriod.Enabled = enable;
            if (enable)
            {
                if (commonParam.TimerIndicatorStopPeriod == 0)
                {
                    tbLogPosition.Enabled = false;
                }
                else
                {
                    tbLogPosition.Enabled = true;
                }
            }
            else
            {
                tbLogPosition.Enabled = enable;
            }
            if (!enable)
            {
                lblMaxLogTime.Text = "";
            }
        }
        /// <summary>
        /// Fires for both the newly checked and the newly unchecked button. The side being left
        /// reverts its boxes to the stored values, so edits there are discarded.
        /// </summary>
        private void rbLogDistance_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLogDistance.Checked)
            {
                nCurrentLogType = CommonParameter.LogType.LOG_TYPE_DISTANCE;
                enableLogDistanceInput(true);
                calculateAndDisplayMaxLogDistance(commonParam.LogDistanceInterval);
            }
            else
            {
                enableLogDistanceInput(false);
                tbLogDistanceInterval.Text = String.Format("{0:F2}", commonParam.LogDistanceInterval);
                tbIndDistLogWarning.Text = String.Format("{0:F2}", commonParam.DistanceIndicatorWarningDistance);
            }
        }

        /// <summary>
        /// Mirror of rbLogDistance_CheckedChanged for time mode. Resetting the stop-period and
        /// interval text also re-runs their TextChanged handlers.
        /// </summary>
        private void rbLogTime_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLogTime.Checked)
            {
                nCurrentLogType = CommonParameter.LogType.LOG_TYPE_TIME;
                enableLogTimeInput(true);
                calculateAndDisplayMaxLogTime(commonParam.LogTimeInterval);
            }
            else
            {
                enableLogTimeInput(false);
                tbLogTimeInterval.Text = commonParam.LogTimeInterval.ToString();
                tbIndTimStopPeriod.Text = commonParam.TimerIndicatorStopPeriod.ToString();
                tbLogPosition.Text = commonParam.LogTimePosition.ToString();
            }
        }

        /// <summary>
        /// Checks every applicable field and collects one line per failure in errMsg, so all
        /// problems show in one message box. Each property is assigned as soon as its own field
        /// passes, even when another field fails. Only the selected log mode's boxes are checked.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            bool allDataValid = true;
            bool dataValid = true;
            string errMsg = "";
            double tempDouble;
            uint tempUint;

            if (double.TryParse(tbDatum.Text, out tempDouble))
            {
                // Any number, including a negative one, is accepted as datum and rounded to two
                // decimals; the other doubles are stored unrounded.
                nDatum = Math.Round(tempDouble, 2);
            }
            else
            {
                allDataValid = false;
                errMsg = "- Invalid Datum value, please enter a numeric value.\n";
            }

            if (double.TryParse(tbDatumAlarm.Text, out tempDouble))
            {
                if (tempDouble >= 0.01)
                {
                    nDatumAlarmDistance = tempDouble;
                }
                else
                {
                    allDataValid = false;
                    errMsg += "- Invalid Datum Alarm Distance value, please enter value >= 0.01\n";
                }
            }
            else
            {
                allDataValid = false;
                errMsg += "- Invalid Datum Alarm Distance value, please enter numeric value.\n";
            }

            nChangeEncoderDirection = cbChangeEncoderDirection.Checked;
            
            // dataValid tracks the current mode's fields separately, so the mode is set only when
            // all of them pass.
            if (rbLogDistance.Checked)
            {
                dataValid = true;
                if (double.TryParse(tbLogDistanceInterval.Text, out tempDouble))
                {
                    if (tempDouble >= 0.01)
                    {
                        nLogDistanceInterval = tempDouble;
                    }
                    else
                    {
                        dataValid = false;
                        errMsg += "- Invalid Log Distance Interval value, please enter value >= 0.01\n";
                    }
                }
                else
                {
                    dataValid = false;
                    errMsg += "- Invalid Log Distance Interval value, please enter a numeric value.\n";
                }

                // Checked only after the interval passed, so the comparison uses the new interval.
                // For example, with interval 2.00, a warning of 2.00 is accepted, 2.50 is rejected
                // as too large and 0.005 as too small.
                if (double.TryParse(tbIndDistLogWarning.Text, out tempDouble) && dataValid)
                {
                    if (tempDouble >= 0.01 && tempDouble <= nLogDistanceInterval)
                    {
                        nDistanceIndicatorWarningDistance = tempDouble;
                    }
                    else if (tempDouble > nLogDistanceInterval)
                    {
                        dataValid = false;
                        errMsg += "- Invalid Logging Warning Distance value, must not be greater than Logging Interval.\n";
                    }
                    else
                    {
                        dataValid = false;
                        errMsg += "- Invalid Logging Warning Distance value, please enter value >= 0.01\n";
                    }
                    
                }
                else
                {
                    dataValid = false;
                    errMsg += "- Invalid Logging Warning Distance value, please enter a numeric value.\n";
                }

                if (dataValid)
                {
                    nCurrentLogType = CommonParameter.LogType.LOG_TYPE_DISTANCE;
                }
                else
                {
                    allDataValid = false;
                }
            }
            else if (rbLogTime.Checked)
            {
                dataValid = true;
                // Time values are whole seconds; uint.TryParse rejects decimals and negative
                // signs, and an interval of 0 is rejected below.
                if (uint.TryParse(tbLogTimeInterval.Text, out tempUint))
                {
                    if (tempUint > 0)
                    {
                        nLogTimeInterval = tempUint;
                    }
                    else
                    {
                        dataValid = false;
                        errMsg += "- Invalid Log Time Interval value, please enter value > 0\n";
                    }
                    
                }
                else
                {
                    dataValid = false;
                    errMsg += "- Invalid Log Time Interval value, please enter a numeric value.\n";
                }
                
                // A stop period of 0 is allowed; in that case the position box is disabled and
                // mirrors the interval text.
                if (uint.TryParse(tbIndTimStopPeriod.Text, out tempUint) && dataValid)
                {
                    if (tempUint >= 0)
                    {
                        nTimerIndicatorStopPeriod = tempUint;
                    }
                    else
                    {
                        dataValid = false;
                        errMsg += "- Invalid Timer Indicator Warning Time value, please enter positive value.\n";
                    }
                }
                else
                {
                    dataValid = false;
                    errMsg += "- Invalid Timer Indicator Warning Time value, please enter a numeric value.\n";
                }

                // Position must lie in 1..interval. For example, with interval 10, 10 is accepted,
                // 11 is rejected as too large and 0 as too small. With a stop period of 0 the
                // mirrored text equals the interval, so it passes.
                if (uint.TryParse(tbLogPosition.Text, out tempUint) && dataValid)
                {
                    if (tempUint > 0 && tempUint <= nLogTimeInterval)
                    {
                        nLogTimePosition = tempUint;
                    }
                    else if (tempUint > nLogTimeInterval)
                    {
                        dataValid = false;
                        errMsg += "- Invalid Logging Position value, must not be greater than Time Interval.\n";
                    }
                    else
                    {
                        dataValid = false;
                        errMsg += "- Invalid Logging Position value, please enter value > 0\n";
                    }
               }
               else
               {
                   dataValid = false;
                   errMsg += "- Invalid Logging Position value, please enter a numeric value.\n";
               }
               
                if (dataValid)
                {
                    nCurrentLogType = CommonParameter.LogType.LOG_TYPE_TIME;
                }
                else
                {
                    allDataValid = false;
                }
            }

            // Only a fully valid form closes. On any error the dialog stays open with the user's
            // input intact.
            if (allDataValid)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(this, errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Live preview of the maximum while typing, in distance mode only. Any positive value
        /// updates it here, while Save requires at least 0.01.
        /// </summary>
        private void tbLogDistanceInterval_TextChanged(object sender, EventArgs e)
        {
            double interval;
            bool validValue = false;
            if (rbLogDistance.Checked)
            {
                if (tbLogDistanceInterval.Text != "" && double.TryParse(tbLogDistanceInterval.Text, out interval) && interval > 0)
                {
                    calculateAndDisplayMaxLogDistance(interval);
                    validValue = true;
                }
                if (!validValue)
                {
                    lblMaxLogDistance.Text = "Max Log Distance : -";
                }
            }
        }

        /// <summary>
        /// Updates the max-time preview while typing. When the position box is disabled, it copies
        /// the interval text so position equals interval, which Save accepts.
        /// </summary>
        private void tbLogTimeInterval_TextChanged(object sender, EventArgs e)
        {
            uint numSec;
            bool validValue = false;
            if (rbLogTime.Checked)
            {
                if (tbLogTimeInterval.Text != "" && uint.TryParse(tbLogTimeInterval.Text, out numSec) && numSec > 0)
                {
                    calculateAndDisplayMaxLogTime(numSec);
                    validValue = true;
                }
                if (!validValue)
                {
                    lblMaxLogTime.Text = "Max Log Time : -";
                }
                if (!tbLogPosition.Enabled)
                {
                    tbLogPosition.Text = tbLogTimeInterval.Text;
                }
            }
        }

        /// <summary>
        /// Puts the caret in the first settings box when the dialog appears.
        /// </summary>
        private void DtSetupForm_Shown(object sender, EventArgs e)
        {
            tbDatum.Focus();
        }

        /// <summary>
        /// A stop period of 0 locks the position box to the interval text. A nonzero period
        /// re-enables the box only in time mode and restores the stored position, discarding any
        /// typed one. Empty or non-numeric text leaves the box unchanged.
        /// </summary>
        private void tbIndStopPeriod_TextChanged(object sender, EventArgs e)
        {
            uint stopPeriod;
            if (tbIndTimStopPeriod.Text != "" && uint.TryParse(tbIndTimStopPeriod.Text, out stopPeriod))
            {
                if (stopPeriod == 0)
                {
                    tbLogPosition.Enabled = false;
                    tbLogPosition.Text = tbLogTimeInterval.Text;
                }
                else
                {
                    if (rbLogTime.Checked)
                    {
                        tbLogPosition.Enabled = true;
                    }
                    tbLogPosition.Text = commonParam.LogTimePosition.ToString();
                }
            }
        }
    }
}
