using System;
using System.Drawing;
using System.Windows.Forms;

namespace WirelessDepthTracker
{
    /// <summary>
    /// Indicator drawer, a borderless window docked to the right edge of the main window. In
    /// distance mode it shows the next logging point and warns near every logging point; in time
    /// mode it shows the device's timer and the STOP warning before each logging moment.
    /// </summary>
    public partial class IndicatorForm : Form
    {
        private const byte STAT_RECORDING_IN_PROGRESS = 0x04;       // bit 2

        /// <summary>
        /// The main window the drawer is docked to.
        /// </summary>
        private MainForm ownerForm;

        /// <summary>
        /// Current log type, selects which widgets are shown.
        /// </summary>
        private CommonParameter.LogType logType;

        /// <summary>
        /// Warning parameters from the device's common parameters; distances in the display unit.
        /// They mean nothing until parametersSet is true.
        /// </summary>
        private bool parametersSet;
        private uint logTimeInterval;
        private uint timerIndicatorStopPeriod;
        private double logDistanceInterval;
        private double distanceIndicatorWarningDistance;

        /// <summary>
        /// True while the line is within the warning distance of a logging point.
        /// </summary>
        public bool DistanceWarningActive { get; private set; }

        /// <summary>
        /// True while the next logging moment is within the stop period.
        /// </summary>
        public bool StopWarningActive { get; private set; }

        /// <summary>
        /// Constructor, specifying owner, comms and current distance unit. The drawer only
        /// displays what MainForm hands it, so comms is not kept.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="comms"></param>
        /// <param name="unit"></param>
        public IndicatorForm(MainForm owner, BluetoothComms comms, MainForm.DistanceUnit unit)
        {
            InitializeComponent();
            ownerForm = owner;
            setUnit(unit);
            resetWarningParameters();

            // The drawer follows the main window while it is shown.
            ownerForm.Move += onOwnerBoundsChanged;
            ownerForm.Resize += onOwnerBoundsChanged;
            ownerForm.LocationChanged += onOwnerBoundsChanged;
        }

        private void onOwnerBoundsChanged(object sender, EventArgs e)
        {
            if (Visible == true)
                UpdateFormBounds();
        }

        /// <summary>
        /// Put the drawer against the right edge of the main window, as tall as it.
        /// </summary>
        public void UpdateFormBounds()
        {
            SetBounds(ownerForm.Right, ownerForm.Top, Width, ownerForm.Height);
        }

        /// <summary>
        /// Open the drawer.
        /// </summary>
        public void Grow()
        {
            Show();
            UpdateFormBounds();
        }

        /// <summary>
        /// Close the drawer.
        /// </summary>
        public void Shrink()
        {
            Hide();
        }

        /// <summary>
        /// Switch between the distance and the time widgets.
        /// </summary>
        /// <param name="type"></param>
        public void setLogType(CommonParameter.LogType type)
        {
            logType = type;
            panelDistance.Visible = (type == CommonParameter.LogType.LOG_TYPE_DISTANCE);
            panelTime.Visible = (type == CommonParameter.LogType.LOG_TYPE_TIME);
            // The other mode's warning must not stay on; the next packet sets the current one.
            setDistanceWarning(false);
            setStopWarning(false);
        }

        /// <summary>
        /// Take the warning parameters from the device's common parameters, distances in the
        /// display unit.
        /// </summary>
        public void setWarningParameters(uint logTimeInterval, uint timerIndicatorStopPeriod,
                                         double logDistanceInterval, double distanceIndicatorWarningDistance)
        {
            this.logTimeInterval = logTimeInterval;
            this.timerIndicatorStopPeriod = timerIndicatorStopPeriod;
            this.logDistanceInterval = logDistanceInterval;
            this.distanceIndicatorWarningDistance = distanceIndicatorWarningDistance;
            parametersSet = true;
        }

        /// <summary>
        /// Forget the warning parameters (on disconnect), so no warning shows until new ones arrive.
        /// </summary>
        public void resetWarningParameters()
        {
            parametersSet = false;
            labelNextPoint.Text = "-";
            labelDistanceLeft.Text = "-";
            labelTimeLeft.Text = "-";
            setDistanceWarning(false);
            setStopWarning(false);
        }

        /// <summary>
        /// Change the distance unit labels. MainForm hands the parameters again in the new unit.
        /// </summary>
        /// <param name="u"></param>
        public void setUnit(MainForm.DistanceUnit u)
        {
            String unitText = (u == MainForm.DistanceUnit.METER) ? "m" : "ft";
            labelNextPointUnit.Text = unitText;
            labelDistanceLeftUnit.Text = unitText;
        }

        /// <summary>
        /// Show whether a log is recording, from the periodic status flags.
        /// </summary>
        /// <param name="status"></param>
        public void updateIndicatorStatus(byte status)
        {
            if ((status & STAT_RECORDING_IN_PROGRESS) == STAT_RECORDING_IN_PROGRESS)
                labelRecording.Text = "Recording";
            else
                labelRecording.Text = "Not recording";
        }

        /// <summary>
        /// Distance mode: show the next logging point in the direction the line moves and the
        /// distance left to it. Logging points lie every interval from 0. Positive line speed
        /// means depth increasing; a stopped line counts as moving down.
        /// </summary>
        /// <param name="depth"></param>
        /// <param name="lineSpeed"></param>
        public void updateDepth(double depth, double lineSpeed)
        {
            if (logType != CommonParameter.LogType.LOG_TYPE_DISTANCE)
                return;
            if (parametersSet == false || logDistanceInterval <= 0)
            {
                labelNextPoint.Text = "-";
                labelDistanceLeft.Text = "-";
                setDistanceWarning(false);
                return;
            }

            double position = depth / logDistanceInterval;
            double nextPoint;
            if (lineSpeed < 0)
                nextPoint = Math.Floor(position) * logDistanceInterval;
            else
                nextPoint = Math.Ceiling(position) * logDistanceInterval;
            labelNextPoint.Text = String.Format("{0:F2}", nextPoint);
            labelDistanceLeft.Text = String.Format("{0:F2}", Math.Abs(nextPoint - depth));

            // The nearest logging point is either the next or the previous one. The small margin
            // keeps a depth exactly at the warning distance inside it despite rounding.
            double nearestPoint = Math.Round(position) * logDistanceInterval;
            setDistanceWarning(Math.Abs(depth - nearestPoint) <= distanceIndicatorWarningDistance + 1e-9);
        }

        /// <summary>
        /// Time mode: show the device's timer (seconds since the log started) and the seconds
        /// left to the next logging moment, every interval from 0. STOP shows while those seconds
        /// are within the stop period.
        /// </summary>
        /// <param name="seconds"></param>
        public void updateTimerTime(UInt16 seconds)
        {
            if (logType != CommonParameter.LogType.LOG_TYPE_TIME)
                return;
            labelTimer.Text = seconds.ToString();
            if (parametersSet == false || logTimeInterval == 0)
            {
                labelTimeLeft.Text = "-";
                setStopWarning(false);
                return;
            }

            // At a logging moment itself the next one is a whole interval away.
            uint secondsLeft = logTimeInterval - (seconds % logTimeInterval);
            labelTimeLeft.Text = secondsLeft.ToString();
            setStopWarning(timerIndicatorStopPeriod > 0 && secondsLeft <= timerIndicatorStopPeriod);
        }

        private void setDistanceWarning(bool active)
        {
            DistanceWarningActive = active;
            labelLogPointWarning.Text = active ? "LOG POINT" : "";
            labelLogPointWarning.BackColor = active ? Color.Red : SystemColors.Control;
        }

        private void setStopWarning(bool active)
        {
            StopWarningActive = active;
            labelStopWarning.Text = active ? "STOP" : "";
            labelStopWarning.BackColor = active ? Color.Red : SystemColors.Control;
        }
    }
}
