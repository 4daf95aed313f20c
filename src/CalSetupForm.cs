using System;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class CalSetupForm : Form
    {
        private MainForm ownerForm;
        private CommonParameter commonParam;
        private ControlParameter controlParam;
        /// <summary>
        /// Last live depth from the device, in the display unit. MainForm zeroes the datum before
        /// the form opens, so this is the length run out since then as the device measures it.
        /// </summary>
        private double measuredDepth;
        /// <summary>
        /// Set by Factory Default. Save then stores the factory factor without needing a length.
        /// Typing a length clears it again.
        /// </summary>
        private bool useFactoryCal;
        public double nCalFactor { get; private set; }

        public CalSetupForm(MainForm owner, CommonParameter cmPar, ControlParameter ctPar)
        {
            InitializeComponent();
            ownerForm = owner;
            commonParam = cmPar;
            controlParam = ctPar;
            measuredDepth = 0;
            useFactoryCal = false;

            toolTipCalSetupForm.SetToolTip(this.tbLength, "Run the line out a known length from the zero datum and enter that length");
            toolTipCalSetupForm.SetToolTip(this.btnFactoryDefault, "Use the factory calibration factor");
        }

        /// <summary>
        /// Refills the form from the stored parameters and clears the length. allowSave turns Save
        /// off and shows the notice that saving is disabled.
        /// </summary>
        public void updateValues(bool allowSave)
        {
            this.lblCurrentCalFactorVal.Text = commonParam.CalFactor.ToString();
            useFactoryCal = false;
            this.tbLength.Text = "";
            this.lblNewCalFactorVal.Text = "-";

            if (ownerForm.Unit == MainForm.DistanceUnit.METER)
            {
                this.lblMeasuredDepth.Text = "Measured Depth (m):";
                this.lblLength.Text = "Actual Length (m):";
            }
            else
            {
                this.lblMeasuredDepth.Text = "Measured Depth (ft):";
                this.lblLength.Text = "Actual Length (ft):";
            }
            this.btnSave.Enabled = allowSave;
            this.lblSaveDisabledInfo.Visible = !allowSave;
        }

        /// <summary>
        /// Live depth in the display unit, called on every periodic packet while the form is open.
        /// </summary>
        public void updateDepthValue(double depth)
        {
            measuredDepth = depth;
            this.lblMeasuredDepthVal.Text = string.Format("{0:F3}", depth);
            showNewCalFactor();
        }

        /// <summary>
        /// New factor = current factor x actual length / measured depth. Both lengths are in the
        /// display unit, so the ratio does not depend on it. The magnitude of the measured depth
        /// is used, because the depth reads negative when the encoder direction is flipped.
        /// </summary>
        private double calculateCalFactor(double length)
        {
            return commonParam.CalFactor * length / Math.Abs(measuredDepth);
        }

        private void showNewCalFactor()
        {
            if (useFactoryCal)
                return;
            double length;
            if (double.TryParse(this.tbLength.Text, out length) && length > 0 && measuredDepth != 0)
                this.lblNewCalFactorVal.Text = calculateCalFactor(length).ToString();
            else
                this.lblNewCalFactorVal.Text = "-";
        }

        private void tbLength_TextChanged(object sender, EventArgs e)
        {
            useFactoryCal = false;
            showNewCalFactor();
        }

        private void btnFactoryDefault_Click(object sender, EventArgs e)
        {
            // Clearing the length first, because its TextChanged handler clears the flag.
            this.tbLength.Text = "";
            useFactoryCal = true;
            this.lblNewCalFactorVal.Text = controlParam.FactoryCalFactor.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Checks every input and collects all the errors into one message instead of stopping at
        /// the first. nCalFactor is set only when the save succeeds.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            bool valid = true;
            string errMsg = "";
            double length = 0;

            if (useFactoryCal)
            {
                nCalFactor = controlParam.FactoryCalFactor;
            }
            else
            {
                if (double.TryParse(this.tbLength.Text, out length))
                {
                    if (length <= 0)
                    {
                        valid = false;
                        errMsg += "- Invalid Actual Length value, please enter value > 0\n";
                    }
                }
                else
                {
                    valid = false;
                    errMsg += "- Invalid Actual Length value, please enter a numeric value.\n";
                }

                if (measuredDepth == 0)
                {
                    valid = false;
                    errMsg += "- Invalid Measured Depth value, please run the line out before saving.\n";
                }

                if (valid)
                {
                    nCalFactor = calculateCalFactor(length);
                }
            }

            if (valid)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CalSetupForm_Shown(object sender, EventArgs e)
        {
            tbLength.Focus();
        }
    }
}
