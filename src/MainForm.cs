/*
 * Drives the main window of a desktop client for a wireless depth tracker. BluetoothComms events
 * may arrive off the UI thread, so each on… handler re-posts itself with BeginInvoke before it
 * touches controls or shared fields. The periodic-data handler decodes depth, speed, battery,
 * temperature and status bits, then updates the labels, the indicator drawer and the datum alarm.
 * Control of the device works as a token: once the token acknowledgement arrives, controls are
 * enabled and the menu and button handlers send CommandMessages. A log download is one request
 * followed by one LOG_DOWNLOAD_NEXT per data chunk, and the last chunk is written out as CSV on a
 * worker thread; a virtual serial port relay lets another program read depth and start or stop
 * logging with single-byte commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Xml;

namespace WirelessDepthTracker
{
    public partial class MainForm : Form
    {
        public const string SOFTWARE_VERSION = "1.0.6";
        /// <summary>
        /// Protocol version the device must report in its auth request; any other value makes
        /// onAuthRequestReceived drop the connection.
        /// </summary>
        public const UInt16 COMPATIBLE_PROTOCOL_VERSION = 3;
        /// <summary>
        /// Under the compatible protocol, firmware versions below this one trigger the offer to
        /// update the device firmware.
        /// </summary>
        public const UInt16 FIRMWARE_UPDATE_VERSION = 4;
        /// <summary>
        /// Metres per international foot: metre values are divided by it to get feet and feet are
        /// multiplied by it to get metres, e.g. 10 m / 0.3048 ≈ 32.81 ft.
        /// </summary>
        public const double FT_TO_M = 0.3048;
        /// <summary>
        /// Help file name, looked up next to the running assembly by
        /// contentToolStripMenuItem_Click.
        /// </summary>
        private const String contentFilename = "WDT Help.chm";

        /// <summary>
        /// Logging status codes as carried in token acknowledgements and logging-status messages;
        /// setupLogControlButtons acts only on stopped and recording, so a paused status leaves the
        /// buttons as they were.
        /// </summary>
        private const byte LOG_STOPPED = 0x00;
        private const byte LOG_RECORDING = 0x01;
        private const byte LOG_PAUSED = 0x02;

        /// <summary>
        /// Bit flags of the status byte at msg[1] of each periodic packet, which is also forwarded
        /// to the indicator form; the charging state is decided by the combination of the charging,
        /// USB-power and charging-enabled bits, not by any single bit.
        /// </summary>
        private const byte STAT_CONTROL_TOKEN_AVAILABLE = 0x01;     // bit 0
        private const byte STAT_CURRENT_TIME_IS_SET = 0x02;         // bit 1
        private const byte STAT_RECORDING_IN_PROGRESS = 0x04;       // bit 2
        private const byte STAT_BATTERY_IS_CHARGING = 0x08;         // bit 3
        private const byte STAT_USB_POWER_AVAILABLE = 0x10;         // bit 4
        private const byte STAT_BATT_CHARGING_ENABLED = 0x20;       // bit 5
        private const byte STAT_BATTERY_LOW = 0x40;                 // bit 6
        private const byte STAT_EVALUATION_EXPIRED = 0x80;          // bit 7

        /// <summary>
        /// Display unit; the device sends metre-based scaled integers, and these are divided by
        /// FT_TO_M when FEET is selected.
        /// </summary>
        public enum DistanceUnit
        {
            METER,
            FEET
        }

        /// <summary>
        /// NORMAL shows the full window; MINIMAL shrinks it to the depth and speed table.
        /// </summary>
        public enum DisplayMode
        {
            NORMAL,
            MINIMAL
        }

        /// <summary>
        /// Current display unit; only the Meter and Feet menu handlers change it, and they also
        /// pass it on to the parameter objects and child forms.
        /// </summary>
        public DistanceUnit Unit { get; private set; }

        /// <summary>
        /// Child forms are created once in the constructor and then only shown or hidden; the
        /// …Displayed flags track visibility so that periodic data is pushed only to forms that are
        /// open.
        /// </summary>
        private IndicatorForm indicatorForm;        
        private ManualDepthListForm manualDepthListForm;
        private AboutForm aboutForm;
        private bool indicatorFormDisplayed;
        private bool manualDepthListFormDisplayed;
        private BluetoothComms bluetoothComms;
        /// <summary>
        /// Set when the user asks to connect; the first periodic packet clears it and, if the
        /// token-available bit is set, offers to take control.
        /// </summary>
        private bool askUserIfControlTokenAvailable;        

        /// <summary>
        /// Parameter sets decoded from device payloads and re-encoded with toByteArray when
        /// settings are sent; the setup dialogs are given these same instances.
        /// </summary>
        private CommonParameter commonParam;
        private ControlParameter controlParam;
        private SystemParameter sysParam;

        private PasswordForm passwordForm;
        private DtSetupForm dtSetupForm;
        private CalSetupForm calSetupForm;
        private MasterSetupForm masterSetupForm;
        private ChangeFirmwareForm changeFirmwareForm;
        private SerialSearchNotificationForm serialSearchNotificationForm;

        /// <summary>
        /// Odometer value from offset 16 of each periodic packet, handed to the setup dialogs when
        /// they open.
        /// </summary>
        private UInt32 totalMeters;
        /// <summary>
        /// Latest depth and line speed in the current display unit; the virtual COM 'D' reply and
        /// the unit switches read these values.
        /// </summary>
        private double depthInLocalUnit;
        private double lineSpeedInLocalUnit;
        /// <summary>
        /// True only while the calibration dialog is open, so that periodic packets can feed it
        /// live depth.
        /// </summary>
        private bool calibrationSetupFormDisplayed;

        /// <summary>
        /// Set after LOG_START is sent; the next logging-status message is then treated as the
        /// start acknowledgement.
        /// </summary>
        private bool waitingForLogRecordAck;
        /// <summary>
        /// Download state: the device's record count, the records and bytes received so far, the
        /// buffer sized from the header, the target file and the decoded header.
        /// </summary>
        private UInt32 logRecordCount;
        private UInt32 logRecordDownloadCount;
        private UInt32 logDataDownloadCount;
        private byte[] logDownloadData;
        private String logDownloadFileName;
        private LogDownloadProgressForm logDownloadProgressForm;
        private LogHeader logHeader;

        /// <summary>
        /// Datum alarm state: the warning fires once when depth, coming from outside the zone,
        /// falls back below datumAlarmDepth.
        /// </summary>
        private bool isInsideDatumAlarmZone;
        private double datumAlarmDepth;
        /// <summary>
        /// False while the device is recording; it is passed to the setup dialogs, and calibration
        /// zeroes the datum only when it is true.
        /// </summary>
        private bool saveParameterAllowed;
        /// <summary>
        /// One-shot flags, so each warning is printed once and is re-armed only when its condition
        /// clears.
        /// </summary>
        private bool batteryLowWarningDisplayed;

        private SelectVirtualComForm selectVirtualComForm;
        /// <summary>
        /// Relay port chosen by the user; it stays null until the first successful selection.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort;

        private bool temperatureWarningDisplayed;
        private bool lineSpeedWarningDisplayed;

        private bool evaluationWarningDisplayed;
        private bool chargingWarningDisplayed;

        /// <summary>
        /// The assembly version is compared with the version listed in the downloaded update XML.
        /// </summary>
        private System.Version currentVersion;
        private System.Version versionFromUpdateXml;
        private System.Uri updateXmlUri;
        String updatePageUrl;

        public DisplayMode displayMode;

        /// <summary>
        /// Raw battery reading from offset 8 of the periodic packet, mapped to a percentage between
        /// 2800 and 4130.
        /// </summary>
        private Int32 batteryVoltage;

        /// <summary>
        /// Subscribes to every BluetoothComms event and builds the child forms and dialogs once.
        /// The window starts in metres and normal mode, with controls disabled until control is
        /// acquired.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            toolTipMainForm.SetToolTip(buttonIndicatorDrawer, "Open/Close Indicator Drawer");
            toolTipMainForm.SetToolTip(buttonResetDepth, "Reset depth to datum");
                 

            bluetoothComms = new BluetoothComms(this);
            bluetoothComms.CommsConnecting += onCommsConnecting;
            bluetoothComms.CommsConnectFailed += onCommsConnectFailed;
            bluetoothComms.CommsConnected += onCommsConnected;
            bluetoothComms.CommsDisconnected += onCommsDisconnected;
            bluetoothComms.PeriodicDataReceived += onPeriodicDataReceived;
            bluetoothComms.TokenRequestAcknowledged += onTokenRequestAcknowledged;
            bluetoothComms.CurrentDepthReceived += onCurrentDepthReceived;
            bluetoothComms.CommonParametersReceived += onCommonParametersReceived;
            bluetoothComms.LoggingStatusReceived += onLoggingStatusReceived;
            bluetoothComms.LogDownloadRequestAcknowledged += onLogDownloadRequestAcknowledged;
            bluetoothComms.LogDownloadDataReceived += onLogDownloadDataReceived;
            bluetoothComms.TokenReleaseAcknowledged += onTokenReleaseAcknowledged;
            bluetoothComms.SystemParametersReceived += onSystemParametersReceived;
            bluetoothComms.AuthRequestReceived += onAuthRequestReceived;

            // The indicator and the manual list start in metres to match Unit below; later unit
            // changes reach them through the menu handlers.
            indicatorForm = new IndicatorForm(this, bluetoothComms, DistanceUnit.METER);
            indicatorFormDisplayed = false;
            indicatorForm.setLogType(CommonParameter.LogType.LOG_TYPE_DISTANCE);

            manualDepthListForm = new ManualDepthListForm(this, DistanceUnit.METER);
            manualDepthListFormDisplayed = false;
            
            // Controls stay off until a token acknowledgement enables them, and Master Setup stays
            // off as well.
            disableControls();
            masterSetupToolStripMenuItem.Enabled = false;
            askUserIfControlTokenAvailable = false;

            aboutForm = new AboutForm(this, SOFTWARE_VERSION);

            commonParam = new CommonParameter(DistanceUnit.METER);
            controlParam = new ControlParameter(DistanceUnit.METER);
            sysParam = new SystemParameter(DistanceUnit.METER);

            passwordForm = new PasswordForm();            
            dtSetupForm = new DtSetupForm(this, commonParam);
            calSetupForm = new CalSetupForm(this, commonParam, controlParam);
            selectVirtualComForm = new SelectVirtualComForm(this);
            masterSetupForm = new MasterSetupForm(this, commonParam, controlParam, sysParam);
            changeFirmwareForm = new ChangeFirmwareForm(this);
            serialSearchNotificationForm = new SerialSearchNotificationForm();

            totalMeters = 0;            
            Unit = DistanceUnit.METER;
            meterToolStripMenuItem.Checked = true;
            depthInLocalUnit = 0;
            lineSpeedInLocalUnit = 0;
            calibrationSetupFormDisplayed = false;

            waitingForLogRecordAck = false;
            downloadLogToolStripMenuItem.Enabled = false;
            logRecordCount = 0;
            logRecordDownloadCount = 0;
            logDataDownloadCount = 0;
            logDownloadProgressForm = new LogDownloadProgressForm(this);

            // Starting inside the zone means no approach warning can fire until depth has first
            // gone beyond the alarm depth.
            isInsideDatumAlarmZone = true;
            datumAlarmDepth = 0;
            saveParameterAllowed = true;

            batteryLowWarningDisplayed = false;
            temperatureWarningDisplayed = false;
            lineSpeedWarningDisplayed = false;

            evaluationWarningDisplayed = false;

            displayMode = DisplayMode.NORMAL;
            normalToolStripMenuItem.Checked = true;

            chargingWarningDisplayed = false;
            
            // Used by Check for Updates; the page to open is taken later from the downloaded XML.
            currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            updateXmlUri = new Uri("http://www.updates.example/update/wdt_update_info.xml");
            versionFromUpdateXml = null;
            updatePageUrl = "";
        }

        /// <summary>
        /// Appends coloured text to the event box from any thread, re-posting itself with
        /// BeginInvoke when needed; while the evaluation-expired warning is shown, every further
        /// message is dropped.
        /// </summary>
        public void updateMessageOutput(string msg, Color color)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, Color>(updateMessageOutput), msg, color);
            }
            else
            {
                if (evaluationWarningDisplayed == false)
                {                    
                    richTextBoxMessageOutput.AppendText(msg, color);
                    richTextBoxMessageOutput.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Decodes one periodic status packet: int32 depth at offset 2, int16 line speed at 6,
        /// int16 battery at 8, uint16 timer at 10, int32 temperature at 12 and uint32 total metres
        /// at 16, with status bits in msg[1]. The packet must therefore hold at least 20 bytes.
        /// </summary>
        public void onPeriodicDataReceived(object source, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onPeriodicDataReceived), source, args);
            }
            else
            {
                byte[] msg = args.message;

                // Depth arrives in hundred-thousandths, so 1234567 becomes 12.34567; in feet mode
                // this becomes 12.34567 / 0.3048 ≈ 40.50.
                depthInLocalUnit = (double)BitConverter.ToInt32(msg, 2) / 100000;
                if (Unit == DistanceUnit.FEET)
                {
                    depthInLocalUnit /= FT_TO_M;
                }                
                // The value is truncated, not rounded, to two places, so 12.349 shows as 12.34.
                labelDepth.Text = string.Format("{0:F2}", truncateDouble(depthInLocalUnit, 2));
                if (calibrationSetupFormDisplayed == true)
                {
                    calSetupForm.updateDepthValue(depthInLocalUnit);
                }

                // Speed arrives in hundredths, so 15025 becomes 150.25.
                lineSpeedInLocalUnit = (double)BitConverter.ToInt16(msg, 6) / 100;

                // The limit check runs before the feet conversion, so 150 and 148 apply to the
                // value as received whatever the display unit; the 2-unit gap stops the warning
                // repeating while speed hovers at the limit.
                if (lineSpeedWarningDisplayed == false)
                {
                    if (lineSpeedInLocalUnit > 150)
                    {                        
                        updateMessageOutput(DateTime.Now.ToString() + ", Warning, Maximum speed exceeded!\n", Color.Red);
                        lineSpeedWarningDisplayed = true;
                    }
                }
                else
                {
                    if (lineSpeedInLocalUnit < 148)
                    {
                        lineSpeedWarningDisplayed = false;
                    }
                }

                if (Unit == DistanceUnit.FEET)
                {
                    lineSpeedInLocalUnit /= FT_TO_M;
                }
                labelLineSpeed.Text = string.Format("{0:F2}", truncateDouble(lineSpeedInLocalUnit, 2));

                batteryVoltage = BitConverter.ToInt16(msg, 8);

                // Linear mapping between 2800 and 4130 as (v - 2800) / 13.3: 3465 gives 665 / 13.3
                // = 50%, and 4130 gives 100%.
                if (batteryVoltage < 2800)
                {
                    toolStripBatteryPercentLabel.Text = "0%";
                }
                else if (batteryVoltage > 4130)
                {
                    toolStripBatteryPercentLabel.Text = "100%";
                }
                else
                {
                    int batteryPercentage = (int)((batteryVoltage - 2800) / 13.3);
                    toolStripBatteryPercentLabel.Text = batteryPercentage.ToString() + "%";
                    // The low-battery bit is examined only inside this band; outside it, the label
                    // colour and the warning flag keep their previous values.
                    if ((msg[1] & STAT_BATTERY_LOW) == STAT_BATTERY_LOW)
                    {
                        toolStripBatteryPercentLabel.ForeColor = Color.Red;
                        if (batteryLowWarningDisplayed == false)
                        {
                            updateMessageOutput(DateTime.Now.ToString() + ", Warning, Battery Low!\n", Color.Red);
                            batteryLowWarningDisplayed = true;
                        }
                    }
                    else
                    {
                        toolStripBatteryPercentLabel.ForeColor = Control.DefaultForeColor;
                        if (batteryLowWarningDisplayed == true)
                        {
                            
                            batteryLowWarningDisplayed = false;
                        }
                    }
                }

                // All three of USB, charging-enabled and charging means Charging; USB plus enabled
                // without charging means Fully Charged; enabled alone shows nothing. USB alone, or
                // enabled plus charging without USB, means charging is disabled, and each of these
                // two cases has its own message.
                if ((msg[1] & (STAT_USB_POWER_AVAILABLE | STAT_BATT_CHARGING_ENABLED | STAT_BATTERY_IS_CHARGING)) == (STAT_USB_POWER_AVAILABLE | STAT_BATT_CHARGING_ENABLED | STAT_BATTERY_IS_CHARGING))
                {
                    toolStripBatteryStateLabel.Text = "Charging";                    
                }
                else if ((msg[1] & (STAT_USB_POWER_AVAILABLE | STAT_BATT_CHARGING_ENABLED | STAT_BATTERY_IS_CHARGING)) == (STAT_USB_POWER_AVAILABLE | STAT_BATT_CHARGING_ENABLED))
                {
                    toolStripBatteryStateLabel.Text = "Fully Charged";
                }
                else if ((msg[1] & (STAT_USB_POWER_AVAILABLE | STAT_BATTERY_IS_CHARGING | STAT_BATT_CHARGING_ENABLED )) == STAT_BATT_CHARGING_ENABLED)
                {
                    toolStripBatteryStateLabel.Text = "";                    
                }
                else if ((msg[1] & (STAT_USB_POWER_AVAILABLE | STAT_BATTERY_IS_CHARGING | STAT_BATT_CHARGING_ENABLED)) == STAT_USB_POWER_AVAILABLE)
                {
                    toolStripBatteryStateLabel.Text = "Charging Disabled";
                    // chargingWarningDisplayed is reset only in onCommsConnected, and both
                    // branches share it, so only the first of the two messages appears once per
                    // connection.
                    if (chargingWarningDisplayed == false)
                    {
                        chargingWarningDisplayed = true;
                        updateMessageOutput(DateTime.Now.ToString() + ", WDT™ could not charge it's battery, try to re-plug USB charging cable. If the issue persist please contact Northwind Instruments Pty Ltd.\n", Color.Red);
                    }
                }
                else if ((msg[1] & (STAT_USB_POWER_AVAILABLE | STAT_BATTERY_IS_CHARGING | STAT_BATT_CHARGING_ENABLED)) == (STAT_BATT_CHARGING_ENABLED | STAT_BATTERY_IS_CHARGING))
                {
                    toolStripBatteryStateLabel.Text = "Charging Disabled";        
                    if (chargingWarningDisplayed == false)
                    {
                        chargingWarningDisplayed = true;
                        updateMessageOutput(DateTime.Now.ToString() + ", WDT™ internal temperature is outside charging condition requirement, please make sure the internal temperature is between 0°C and 40°C before trying to charge again.\n", Color.Red);
                    }
                }        
                else
                {
                    toolStripBatteryStateLabel.Text = "";
                }

                // The timer value is passed to the indicator form only.
                UInt16 nowTime = BitConverter.ToUInt16(msg, 10);

                // Temperature arrives in thousandths of a degree, so 23456 shows as 23.5 C.
                int temperature = BitConverter.ToInt32(msg, 12);
                toolStripTemperatureValueLabel.Text = string.Format("{0:F1} C", temperature / 1000.0);
                if (temperatureWarningDisplayed == false)
                {
                    // Warns outside -20 to 60 degrees and re-arms only once the value is back
                    // inside -18 to 58, giving 2 degrees of hysteresis at each end.
                    if (temperature < -20000 || temperature > 60000)
                    {
                        updateMessageOutput(DateTime.Now.ToString() + ", Warning, Temperature is beyond operating range!\n", Color.Red);
                        temperatureWarningDisplayed = true;
                    }
                }
                else
                {
                    if (temperatureWarningDisplayed == true)
                    {
                        if (temperature > -18000 && temperature < 58000)
                        {
                            temperatureWarningDisplayed = false;
                        }
                    }
                }

                totalMeters = BitConverter.ToUInt32(msg, 16);

                // The Acquire Control item follows the token-available bit; it is written only
                // when its state has to change.
                if ((acquireControlToolStripMenuItem.Enabled == false) && (msg[1] & STAT_CONTROL_TOKEN_AVAILABLE) == STAT_CONTROL_TOKEN_AVAILABLE)
                {
                    acquireControlToolStripMenuItem.Enabled = true;                    
                }
                else if ((acquireControlToolStripMenuItem.Enabled == true) && (msg[1] & STAT_CONTROL_TOKEN_AVAILABLE) == 0)
                {
                    acquireControlToolStripMenuItem.Enabled = false;                    
                }                

                // The expiry message is appended before the flag is set, because
                // updateMessageOutput drops every message once evaluationWarningDisplayed is true;
                // enableControls runs again only when the bit clears.
                if (evaluationWarningDisplayed == false && (msg[1]&STAT_EVALUATION_EXPIRED) == STAT_EVALUATION_EXPIRED)
                {
                    updateMessageOutput(DateTime.Now.ToString()+", Evaluation expired, please contact Northwind Instruments for enquiry.\n", Color.Red);
                    evaluationWarningDisplayed = true;
                    disableControls();
                }
                else if (evaluationWarningDisplayed == true && (msg[1] & STAT_EVALUATION_EXPIRED) == 0 )
                {
                    evaluationWarningDisplayed = false;
                    enableControls();
                }

                // The datum alarm and the indicator updates need parameters from the device, so
                // they are skipped until commonParam is set.
                if (commonParam.IsSet == true)
                {
                    // Within 0.01 of the datum the zone is re-entered without a warning. With
                    // datum 0 and datumAlarmDepth 5: going down past 5 leaves the zone, coming
                    // back to 4.9 warns once, and the next warning needs depth above 5 again.
                    if (depthInLocalUnit < commonParam.Datum + 0.01)
                    {
                        isInsideDatumAlarmZone = true;
                    }
                    if (isInsideDatumAlarmZone == true)
                    {
                        if (depthInLocalUnit > datumAlarmDepth)
                        {                            
                            isInsideDatumAlarmZone = false;    
                        }
                    }
                    else
                    {
                        if (depthInLocalUnit < datumAlarmDepth)
                        {
                            isInsideDatumAlarmZone = true;

                            updateMessageOutput(DateTime.Now.ToString() + ", Warning Approaching Datum, Slow Down!!\n", Color.Red);                            
                        }
                    }

                    // The indicator form receives status, timer and depth only while its drawer is
                    // open.
                    if (indicatorFormDisplayed == true)
                    {
                        indicatorForm.updateIndicatorStatus(msg[1]);
                        indicatorForm.updateTimerTime(nowTime);
                        indicatorForm.updateDepth(depthInLocalUnit, lineSpeedInLocalUnit);
                    }
                }

                // The flag is cleared before the message box because MessageBox.Show pumps
                // messages; packets queued while it is open would otherwise prompt again.
                if (askUserIfControlTokenAvailable == true)
                {
                    askUserIfControlTokenAvailable = false;

                    if ((msg[1] & STAT_CONTROL_TOKEN_AVAILABLE) == STAT_CONTROL_TOKEN_AVAILABLE)
                    {
                        DialogResult res = MessageBox.Show(this, "Control Available, Take Control ?", "Control Available",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.CONTROL_TOKEN_REQ));
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Control granted: the payload carries control parameters from offset 1, the logging
        /// status at byte 34 and a uint32 record count at byte 35. Controls are enabled unless the
        /// evaluation has expired.
        /// </summary>
        public void onTokenRequestAcknowledged(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onTokenRequestAcknowledged), src, args);
            }
            else
            {
                if(evaluationWarningDisplayed == false)
                {
                    enableControls();
                }                
                masterSetupToolStripMenuItem.Enabled = true;
                releaseControlToolStripMenuItem.Enabled = true;

                controlParam.updateFromPayload(args.message,1);
                setupLogControlButtons(args.message[34]);
                logRecordCount = BitConverter.ToUInt32(args.message, 35);
                // Download and clear are offered only when logging is stopped and records exist;
                // in any other state they keep whatever setupLogControlButtons set.
                if (args.message[34] == LOG_STOPPED)
                {
                    if (logRecordCount > 0)
                    {
                        downloadLogToolStripMenuItem.Enabled = true;
                        clearLogToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        downloadLogToolStripMenuItem.Enabled = false;
                        clearLogToolStripMenuItem.Enabled = false;
                    }
                }
                lblLogRecordCount.Text = logRecordCount.ToString();

                updateMessageOutput(DateTime.Now.ToString() + ", Control acquired\n", Color.Black);
                // The device clock is set only while logging is stopped, using milliseconds since
                // the Unix epoch as 8 bytes in the machine's byte order, as BitConverter produces
                // them.
                if (args.message[34] == LOG_STOPPED)
                {
                    UInt64 utcTimeMs = (UInt64)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.SET_DATE_TIME, BitConverter.GetBytes(utcTimeMs)));
                    updateMessageOutput(DateTime.Now.ToString() + ", WDT™ time synchronized\n", Color.Black);
                }
                else
                {
                    updateMessageOutput(DateTime.Now.ToString() + ", Log Recording in progress, WDT™ time not synchronized!\n", Color.Red);
                }
            }
        }       

        /// <summary>
        /// Reply to a manual record request: int32 depth in hundred-thousandths at offset 1 and a
        /// uint64 timestamp in milliseconds since the Unix epoch at offset 5, converted to local
        /// time and added to the manual list.
        /// </summary>
        public void onCurrentDepthReceived(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onCurrentDepthReceived), src, args);
            }
            else
            {
                byte[] msg = args.message;
                double depth = (double)BitConverter.ToInt32(msg, 1) / 100000;

                DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                UInt64 utcTimeMs = BitConverter.ToUInt64(msg, 5);
                ManualRecord record = new ManualRecord(depth, epoch.AddMilliseconds(utcTimeMs).ToLocalTime());

                manualDepthListForm.addRecord(record);
            }            
        }

        /// <summary>
        /// Stores the common parameters sent by the device and refreshes everything derived from
        /// them: the datum label, the alarm threshold, and the indicator's log type and warning
        /// settings.
        /// </summary>
        public void onCommonParametersReceived(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onCommonParametersReceived), src, args);
            }
            else
            {
                commonParam.updateFromPayload(args.message,1);

                updateDatumLabel();
                

                updateDatumAlarmCheckVariables();
                indicatorForm.setLogType(commonParam.CurrentLogType);
                indicatorForm.setWarningParameters(commonParam.LogTimeInterval, commonParam.TimerIndicatorStopPeriod,
                                                    commonParam.LogDistanceInterval, commonParam.DistanceIndicatorWarningDistance);
            }            
        }

        /// <summary>
        /// System parameters are requested by masterSetupToolStripMenuItem_Click just before its
        /// dialog opens, so their arrival refreshes the dialog's device logs in place.
        /// </summary>
        public void onSystemParametersReceived(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onSystemParametersReceived), src, args);
            }
            else
            {                
                sysParam.updateFromPayload(args.message, 1);
                masterSetupForm.updateDeviceLogs();
            }
        }

        /// <summary>
        /// Logging status: byte 1 is the status code, byte 2 a memory-full flag (0x01), and a
        /// uint32 record count starts at byte 3.
        /// </summary>
        public void onLoggingStatusReceived(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onLoggingStatusReceived), src, args);
            }
            else
            {
                // The first status after LOG_START sets the buttons and reports the start, then
                // the flag is cleared.
                if (waitingForLogRecordAck == true)
                {
                    setupLogControlButtons(args.message[1]);
                    waitingForLogRecordAck = false;
                    updateMessageOutput(DateTime.Now.ToString() + ", Log recording started\n", Color.Black);
                }

                logRecordCount = BitConverter.ToUInt32(args.message, 3);
                lblLogRecordCount.Text = logRecordCount.ToString();

                // Memory full means the device has already stopped logging; the user may start the
                // download at once.
                if (args.message[2] == 0x01)
                {
                    setupLogControlButtons(args.message[1]);

                    DialogResult res = MessageBox.Show(this, "Log recording stopped, memory full!\n\nDo you want to download the log?\n(You can download later via log menu)", 
                                                        "Log Memory Full",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (res == DialogResult.Yes)
                    {                        
                        startLogDownload();
                    }
                }
                if (args.message[1] == LOG_STOPPED)
                {
                    if (logRecordCount > 0)
                    {
                        downloadLogToolStripMenuItem.Enabled = true;
                        clearLogToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        downloadLogToolStripMenuItem.Enabled = false;
                        clearLogToolStripMenuItem.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Download start: the header at offset 1 gives the record count and type, and the buffer
        /// is sized for 8-byte records in distance mode or 4-byte records in time mode, so 100
        /// distance records need 800 bytes.
        /// </summary>
        public void onLogDownloadRequestAcknowledged(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onLogDownloadRequestAcknowledged), src, args);
            }
            else
            {
                // The header is built with the current Unit, and the saved file uses the same Unit
                // for its unit labels.
                logHeader = new LogHeader(Unit, args.message, 1);

                if (logHeader.Type == LogHeader.LogType.BY_DISTANCE)
                {
                    //Distance mode
                    logDownloadData = new byte[logHeader.RecordCount * 8];
                }
                else
                {
                    //Time mode
                    logDownloadData = new byte[logHeader.RecordCount * 4];
                }
                logDownloadProgressForm.resetRecordCounts(logHeader.RecordCount);
                logDownloadProgressForm.setFileNameLabel(logDownloadFileName);
                logDownloadProgressForm.Show(this);

                // Counters are reset before the first LOG_DOWNLOAD_NEXT; each later chunk is
                // pulled by one more request from the data handler.
                logDataDownloadCount = 0;
                logRecordDownloadCount = 0;

                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_DOWNLOAD_NEXT));
            }
        }

        /// <summary>
        /// Each chunk carries a last-chunk flag at byte 1, a byte count at byte 2 and data from
        /// byte 3, which is appended at logDataDownloadCount. The record count assumes whole
        /// records per chunk: 64 bytes add 8 distance records or 16 time records.
        /// </summary>
        public void onLogDownloadDataReceived(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onLogDownloadDataReceived), src, args);
            }
            else
            {                
                byte size = args.message[2];
                Array.Copy(args.message, 3, logDownloadData, logDataDownloadCount, size);
                logDataDownloadCount += size;
                if (logHeader.Type == LogHeader.LogType.BY_DISTANCE)
                {
                    //Distance mode                    
                    logRecordDownloadCount += (UInt32)size / 8;
                }
                else
                {
                    //Time mode
                    logRecordDownloadCount += (UInt32)size / 4;
                }
                logDownloadProgressForm.updateDownloadedRecordCount(logRecordDownloadCount);

                // On the last chunk the file is written on a worker thread so the UI stays
                // responsive; otherwise the next chunk is requested.
                if (args.message[1] == 0x01)
                {
                    logDownloadProgressForm.Hide();
                    
                    Thread thread = new Thread(saveLogDownloadData);
                    thread.Start();
                }
                else
                {
                    bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_DOWNLOAD_NEXT));
                }
            }
        }

        /// <summary>
        /// Checks the protocol version (uint16 at offset 3) and the firmware version (uint16 at
        /// offset 5). With protocol 3, firmware 3 gets an update offer and firmware 4 or above
        /// continues. Any other protocol disconnects first, then offers to replace newer-protocol
        /// firmware or to update older firmware.
        /// </summary>
        public void onAuthRequestReceived(Object src, BluetoothCommsEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<BluetoothCommsEventArgs>(onAuthRequestReceived), src, args);
            }
            else
            {
                byte[] msg = args.message;

                UInt16 wdtProtocolVersion = BitConverter.ToUInt16(msg, 3);
                UInt16 wdtFirmwareVersion = BitConverter.ToUInt16(msg, 5);

                if (wdtProtocolVersion == COMPATIBLE_PROTOCOL_VERSION)
                {
                    if (wdtFirmwareVersion < FIRMWARE_UPDATE_VERSION)
                    {
                        updateMessageOutput(DateTime.Now.ToString() + ", WDT™ firmware update available.\n", Color.Green);

                        if (MessageBox.Show("New WDT™ firmware available, Would you like to update WDT™ firmware?", "New Firmware Available", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            // The link is stopped and the control prompt cancelled before the
                            // firmware dialog takes over.
                            bluetoothComms.stopConnection();
                            askUserIfControlTokenAvailable = false;

                            changeFirmwareForm.setTitleUpgrade(true);

                            if (changeFirmwareForm.ShowDialog(this) == DialogResult.OK)
                            {
                                updateMessageOutput(DateTime.Now.ToString() + ", Successfully updated WDT™ firmware.\n", Color.Green);
                            }
                        }
                    }
                    
                }
                else
                {
                    bluetoothComms.stopConnection();
                    askUserIfControlTokenAvailable = false;

                    if (wdtProtocolVersion > COMPATIBLE_PROTOCOL_VERSION)
                    {
                        updateMessageOutput(DateTime.Now.ToString() + ", Disconnected, incompatible protocol version, WDT™ is running firmware with newer communication protocol!\n", Color.Red);

                        if (MessageBox.Show("WDT™ is running firmware with newer communication protocol version.\nTo continue you can either:\n - Update WDT™ PC software (Recommended action)\n - Or replace WDT™ firmware with the firmware that comes with this WDT™ PC software. (Update WDT™ PC software later)\n\nWould you like to replace WDT™ firmware?", "Incompatible Communication Protocol", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                        {
                            changeFirmwareForm.setTitleUpgrade(false);

                            if (changeFirmwareForm.ShowDialog(this) == DialogResult.OK)
                            {
                                updateMessageOutput(DateTime.Now.ToString() + ", Successfully replaced WDT™ firmware.\n", Color.Green);
                            }

                        }
                    }
                    else
                    {
                        updateMessageOutput(DateTime.Now.ToString() + ", Disconnected, incompatible protocol version, WDT™ is running firmware with older communication protocol!\n", Color.Red);

                        if (MessageBox.Show("WDT™ is running firmware with older communication protocol version.\nWDT™ firmware update is required to continue.\n\nWould you like to update WDT™ firmware?", "Incompatible Communication Protocol", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                        {
                            changeFirmwareForm.setTitleUpgrade(true);

                            if (changeFirmwareForm.ShowDialog(this) == DialogResult.OK)
                            {
                                updateMessageOutput(DateTime.Now.ToString() + ", Succesfully updated WDT™ firmware.\n", Color.Green);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The connection-state handlers only toggle the Connect and Disconnect items and the
        /// status label; while connecting, both items are off.
        /// </summary>
        public void onCommsConnecting(object src, EventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(onCommsConnecting), src, args);
            }
            else
            {
                connectToolStripMenuItem.Enabled = false;
                disconnectToolStripMenuItem.Enabled = false;

                toolStripConnectionStatusLabel.Text = "Connecting";
                toolStripConnectionStatusLabel.ForeColor = Color.Green;
            }
        }

        public void onCommsConnectFailed(object src, EventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(onCommsConnectFailed), src, args);
            }
            else
            {
                connectToolStripMenuItem.Enabled = true;
                disconnectToolStripMenuItem.Enabled = false;

                toolStripConnectionStatusLabel.Text = "Disconnected";
                toolStripConnectionStatusLabel.ForeColor = Color.Red;

                updateMessageOutput("Failed to connect to " + bluetoothComms.ConnectedDeviceName + ", please try again...\n", Color.Red);
            }
        }

        public void onCommsConnected(object src, EventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(onCommsConnected), src, args);
            }
            else
            {
                connectToolStripMenuItem.Enabled = false;
                disconnectToolStripMenuItem.Enabled = true;

                toolStripConnectionStatusLabel.Text = "Connected";
                toolStripConnectionStatusLabel.ForeColor = Color.Blue;

                // Re-arms the charging message for the new connection.
                chargingWarningDisplayed = false;

                updateMessageOutput(DateTime.Now.ToString() + ", Connected to " + bluetoothComms.ConnectedDeviceName + "\n", Color.Green);
            }
        }

        /// <summary>
        /// Returns the UI to its disconnected state: battery shows '-', controls and Master Setup
        /// are off, indicator warnings are reset, and an open manual list is hidden and emptied.
        /// </summary>
        public void onCommsDisconnected(object src, EventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(onCommsDisconnected), src, args);
            }
            else
            {
                connectToolStripMenuItem.Enabled = true;
                disconnectToolStripMenuItem.Enabled = false;

                toolStripConnectionStatusLabel.Text = "Disconnected";
                toolStripConnectionStatusLabel.ForeColor = Color.Red;

                updateMessageOutput(DateTime.Now.ToString() + ", Disconnected from " + bluetoothComms.ConnectedDeviceName + "\n", Color.Red);

                toolStripBatteryPercentLabel.Text = "-";
                toolStripBatteryPercentLabel.ForeColor = Control.DefaultForeColor;
                disableControls();

                masterSetupToolStripMenuItem.Enabled = false;

                indicatorForm.resetWarningParameters();

                releaseControlToolStripMenuItem.Enabled = false;

                if (manualDepthListFormDisplayed == true)
                {
                    manualDepthListFormDisplayed = false;
                    manualDepthListForm.Hide();
                    manualDepthListForm.clearList();
                    buttonShowRecord.Text = "Show Records";
                }
            }
        }

        /// <summary>
        /// Same clean-up as a disconnect except for the connection items, run once the device
        /// confirms the token release.
        /// </summary>
        public void onTokenReleaseAcknowledged(Object src, EventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(onTokenReleaseAcknowledged), src, args);
            }
            else
            {
                disableControls();
                masterSetupToolStripMenuItem.Enabled = false;

                if (manualDepthListFormDisplayed == true)
                {
                    manualDepthListFormDisplayed = false;
                    manualDepthListForm.Hide();
                    manualDepthListForm.clearList();
                    buttonShowRecord.Text = "Show Records";
                }
                releaseControlToolStripMenuItem.Enabled = false;
                updateMessageOutput(DateTime.Now.ToString() + ", Control released\n", Color.Black);
            }
        }


        /// <summary>
        /// The alarm depth is datum plus alarm distance: datum 2 and distance 10 give 12. A current
        /// depth of 3 starts inside the zone, so no warning fires until depth has passed 12.
        /// </summary>
        private void updateDatumAlarmCheckVariables()
        {
            datumAlarmDepth = commonParam.Datum + commonParam.DatumAlarmDistance;
            if (depthInLocalUnit < datumAlarmDepth)
            {
                isInsideDatumAlarmZone = true;
            }
            else
            {
                isInsideDatumAlarmZone = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread and writes the downloaded log as text: header lines, a column
        /// heading, then one CSV row per record.
        /// </summary>
        private void saveLogDownloadData()
        {
            // These are reference copies of the download fields; the byte array is the same object
            // as logDownloadData, and its direction bits are cleared in place below.
            LogHeader headerInfo = logHeader;
            byte[] data = logDownloadData;
            String filename = logDownloadFileName;

            bool success = false;

            try
            {
                using (StreamWriter file = File.CreateText(filename))
                {
                    file.WriteLine("Log record count: {0}", headerInfo.RecordCount);
                    file.WriteLine("Log timestamp: " + headerInfo.TimeStamp.ToString("d/MM/yyyy h:mm:ss tt zzz"));
                    if (Unit == DistanceUnit.METER)
                    {
                        file.WriteLine("Log start depth: {0:F2} m", headerInfo.StartDepth );
                        file.WriteLine("Log datum: {0:F2} m", headerInfo.Datum);
                    }
                    else
                    {
                        file.WriteLine("Log start depth: {0:F2} ft", headerInfo.StartDepth );
                        file.WriteLine("Log datum: {0:F2} ft", headerInfo.Datum);
                    }
                    if (headerInfo.Type == LogHeader.LogType.BY_DISTANCE)
                    {
                        //Distance mode
                        file.WriteLine("Log type: Distance Interval (Distance Mode)");
                        if (Unit == DistanceUnit.METER)
                        {
                            file.WriteLine("Log interval: {0} m", headerInfo.Interval);
                        }
                        else
                        {
                            file.WriteLine("Log interval: {0} ft", headerInfo.Interval);
                        }
                    }
                    else
                    {
                        //Time mode                        
                        file.WriteLine("Log type: Time Interval (Time Mode)");                        
                        file.WriteLine("Log interval: {0} s", headerInfo.Interval);
                        file.WriteLine("Stop period: {0} s", headerInfo.StopPeriod);
                        file.WriteLine("Logging Position: {0} s", headerInfo.FirstTimePosition);
                    }

                    if (headerInfo.Type == LogHeader.LogType.BY_DISTANCE)
                    {
                        //Distance mode
                        if (Unit == DistanceUnit.METER)
                        {
                            file.WriteLine("Time,Depth(m)");
                        }
                        else
                        {
                            file.WriteLine("Time,Depth(ft)");
                        }
                    }
                    else
                    {
                        //Time mode
                        if (Unit == DistanceUnit.METER)
                        {
                            file.WriteLine("Time from Timestamp(s),Depth(m)");
                        }
                        else
                        {
                            file.WriteLine("Time from Timestamp(s),Depth(ft)");
                        }
                    }


                    // In distance mode this variable is the depth rebuilt from direction flags; in
                    // time mode it holds the seconds from the timestamp.
                    double depth = 0;

                    if (headerInfo.Type == LogHeader.LogType.BY_DISTANCE)
                    {
                        //Distance mode
                        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();
                        bool encoder_direction;
                        // The first row is the interval boundary after the start depth. For start
                        // 12.3 and interval 5, down gives (floor(2.46)+1)*5 = 15 and up gives
                        // (ceil(2.46)-1)*5 = 10; a start of exactly 10 gives 15 down and 5 up.
                        if ((data[7] & 0b10000000) == 0)
                        {
                            //start moving down
                            depth = (Math.Floor(headerInfo.StartDepth / headerInfo.Interval) + 1) * headerInfo.Interval;
                            encoder_direction = true;
                        }
                        else
                        {
                            //start moving up
                            depth = (Math.Ceiling(headerInfo.StartDepth / headerInfo.Interval) - 1) * headerInfo.Interval;
                            encoder_direction = false;
                        }
                        // The flag bit is cleared before the bytes are read as a timestamp;
                        // otherwise it would be taken as part of the millisecond count.
                        data[7] &= 0b01111111;
                        // InvariantCulture keeps '.' as the decimal separator, so a comma culture
                        // cannot split the depth into another CSV column; times are local, because
                        // the epoch was converted to local time.
                        file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1:F5}", epoch.AddMilliseconds(BitConverter.ToUInt64(data, 0)).ToLongTimeString(), depth));
                        for (int i = 1; i < headerInfo.RecordCount; i++)
                        {
                            // Moving in the same direction as the previous record steps one
                            // interval; a reversal keeps the depth, since the same boundary is
                            // crossed again. Down, down, up, up from 15 gives 15, 20, 20, 15.
                            if ((data[i * 8 + 7] & 0b10000000) == 0)
                            {
                                if (encoder_direction == true)
                                {
                                    depth += headerInfo.Interval;
                                }
                                encoder_direction = true;
                            }
                            else
                            {
                                if (encoder_direction == false)
                                {
                                    depth -= headerInfo.Interval;
                                }
                                encoder_direction = false;
                            }
                            data[i * 8 + 7] &= 0b01111111;
                            file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1:F5}", epoch.AddMilliseconds(BitConverter.ToUInt64(data, i * 8)).ToLongTimeString(), depth));
                        }
                    }
                    else
                    {
                        //Time mode
                        depth = headerInfo.FirstTimePosition;
                        // Time mode: each record is an int32 depth in hundred-thousandths, and the
                        // time column starts at FirstTimePosition and grows by Interval, e.g. 0,
                        // 10, 20 for interval 10.
                        for (int i = 0; i < headerInfo.RecordCount; i++)
                        {
                            double recordDepth = (double)BitConverter.ToInt32(data, i * 4) / 100000;

                            if (Unit == DistanceUnit.FEET)
                            {
                                recordDepth /= FT_TO_M;
                            }

                            file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:F0},{1:F5}", depth, recordDepth));
                            depth += headerInfo.Interval;
                        }
                    }
                }
                // Reached only if every write succeeded; the catches below handle I/O, access and
                // permission failures, each with its own dialog.
                success = true;
            }
            catch (IOException)
            {
                // This runs on the worker thread, so each MessageBox with this form as owner is
                // shown through Invoke on the UI thread; updateMessageOutput below marshals itself.
                this.Invoke(new Action(() => MessageBox.Show(this, "Error while writing file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            catch (UnauthorizedAccessException)
            {
                this.Invoke(new Action(() => MessageBox.Show(this, "Access to file denied!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            catch (System.Security.SecurityException)
            {
                this.Invoke(new Action(() => MessageBox.Show(this, "Does not have permission to write to file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }

            if (success)
            {
                updateMessageOutput("Log saved to: " + filename + "\n", Color.Green);
            }
            else
            {
                updateMessageOutput("Error while saving log file, log not saved!\n", Color.Red);
            }
        }

        /// <summary>
        /// Enables the actions that need control of the device; download and clear log are left to
        /// the log-status logic.
        /// </summary>
        private void enableControls()
        {            
            groupBoxLogFile.Enabled = true;
            buttonResetDepth.Enabled = true;
            groupBoxManualRecord.Enabled = true;

            depthTrackerSetupToolStripMenuItem.Enabled = true;
            calibrationSetupToolStripMenuItem.Enabled = true;
            connectToVirtualCOMToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Disables the same set and also blanks the log menu items and count; an open virtual COM
        /// relay is closed through its click handler, which ignores its arguments.
        /// </summary>
        private void disableControls()
        {
            groupBoxLogFile.Enabled = false;
            buttonResetDepth.Enabled = false;
            groupBoxManualRecord.Enabled = false;

            depthTrackerSetupToolStripMenuItem.Enabled = false;
            calibrationSetupToolStripMenuItem.Enabled = false;            
            downloadLogToolStripMenuItem.Enabled = false;
            clearLogToolStripMenuItem.Enabled = false;
            lblLogRecordCount.Text = "0";
            connectToVirtualCOMToolStripMenuItem.Enabled = false;

            if (connectToVirtualCOMToolStripMenuItem.Checked == true)
            {
                connectToVirtualCOMToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Maps a logging status to button state. Stopped allows Record, depth reset (unless the
        /// evaluation has expired) and parameter saves; recording allows only Stop and blocks
        /// reset, saves, download and clear.
        /// </summary>
        private void setupLogControlButtons(byte loggingStatus)
        {
            switch (loggingStatus)
            {
                case LOG_STOPPED:
                    buttonLogStop.Enabled = false;
                    buttonLogRecord.Enabled = true;                    
                    saveParameterAllowed = true;
                    if (evaluationWarningDisplayed == false)
                    {
                        buttonResetDepth.Enabled = true;
                    }
                    break;
                case LOG_RECORDING:
                    buttonLogRecord.Enabled = false;
                    buttonLogStop.Enabled = true;
                    saveParameterAllowed = false;
                    buttonResetDepth.Enabled = false;
                    downloadLogToolStripMenuItem.Enabled = false;
                    clearLogToolStripMenuItem.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// The check mark and TopMost are toggled together, so the menu always shows the window
        /// state.
        /// </summary>
        private void alwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (alwaysOnTopToolStripMenuItem.Checked == true)
            {
                alwaysOnTopToolStripMenuItem.Checked = false;
                this.TopMost = false;
            }
            else
            {
                alwaysOnTopToolStripMenuItem.Checked = true;
                this.TopMost = true;
            }
        }

        /// <summary>
        /// Slides the indicator form in or out and flips the arrow text; the flag also decides
        /// whether periodic packets update the indicator.
        /// </summary>
        private void buttonIndicatorDrawer_Click(object sender, EventArgs e)
        {
            if (indicatorFormDisplayed == true)
            {
                indicatorForm.Shrink();
                indicatorFormDisplayed = false;
                buttonIndicatorDrawer.Text = ">\n>\n>\n>\n>\n>";
            }
            else
            {
                indicatorForm.Grow();
                // TopMost is switched off and on so the main window is raised above the grown
                // indicator again; assigning true when it is already true would change nothing.
                if (alwaysOnTopToolStripMenuItem.Checked == true)
                {
                    this.TopMost = false;
                    this.TopMost = true;
                }
                indicatorFormDisplayed = true;
                buttonIndicatorDrawer.Text = "<\n<\n<\n<\n<\n<";
                
            }   
        }

        /// <summary>
        /// Clears the stored parameters so the new connection starts from defaults, and flags the
        /// first packet to offer control; if startConnection returns false, the flag is dropped.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            askUserIfControlTokenAvailable = true;
            commonParam.resetValues();
            controlParam.resetValues();
            if (bluetoothComms.startConnection() == false)
            {
                askUserIfControlTokenAvailable = false;
            }            
        }

        /// <summary>
        /// The flag is cleared so that no later packet offers control after the user disconnected.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bluetoothComms.stopConnection();
            askUserIfControlTokenAvailable = false;            
        }

        /// <summary>
        /// Shutdown path from FormClosing: closes the relay, then detaches every handler before
        /// stopping the link, so events raised while stopping do not reach a closing form.
        /// </summary>
        private void closeApplication()
        {
            // An open virtual COM relay is closed through the click handler, as disableControls does.
            if (connectToVirtualCOMToolStripMenuItem.Checked == true)
            {
                connectToVirtualCOMToolStripMenuItem_Click(null, null);
            }
            if (bluetoothComms.IsRunning == true)
            {
                bluetoothComms.CommsDisconnected -= onCommsDisconnected;
                bluetoothComms.PeriodicDataReceived -= onPeriodicDataReceived;
                bluetoothComms.CommsConnected -= onCommsConnected;
                bluetoothComms.CommsConnectFailed -= onCommsConnectFailed;
                bluetoothComms.CommsConnecting -= onCommsConnecting;
                bluetoothComms.TokenRequestAcknowledged -= onTokenRequestAcknowledged;
                bluetoothComms.CurrentDepthReceived -= onCurrentDepthReceived;
                bluetoothComms.CommonParametersReceived -= onCommonParametersReceived;
                bluetoothComms.LoggingStatusReceived -= onLoggingStatusReceived;
                bluetoothComms.LogDownloadRequestAcknowledged -= onLogDownloadRequestAcknowledged;
                bluetoothComms.LogDownloadDataReceived -= onLogDownloadDataReceived;
                bluetoothComms.TokenReleaseAcknowledged -= onTokenReleaseAcknowledged;
                bluetoothComms.SystemParametersReceived -= onSystemParametersReceived;
                bluetoothComms.AuthRequestReceived -= onAuthRequestReceived;

                bluetoothComms.stopConnection();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            this.Close();
        }

        /// <summary>
        /// Every close, from the menu or from the window frame, goes through closeApplication.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            closeApplication();
        }

        /// <summary>
        /// Asks for confirmation before sending RESET_DEPTH.
        /// </summary>
        private void buttonResetDepth_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(this, " This will reset Depth to Datum, Continue?", "Reset Depth Confirmation",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.RESET_DEPTH));
                updateMessageOutput(DateTime.Now.ToString() + ", Depth reset to datum\n", Color.Black);
            }
        }

        /// <summary>
        /// Requests the current depth; onCurrentDepthReceived handles the reply and adds it to the
        /// manual list.
        /// </summary>
        private void buttonManualRecord_Click(object sender, EventArgs e)
        {
            bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.CURRENT_DEPTH_REQ));
        }

        /// <summary>
        /// Location is set after Show, placing the list 240 pixels past the main window's right
        /// edge, level with its top.
        /// </summary>
        private void buttonShowRecord_Click(object sender, EventArgs e)
        {
            if (manualDepthListFormDisplayed == false)
            {
                manualDepthListForm.Show();
                manualDepthListForm.Location = new System.Drawing.Point(this.Right + 240, this.Top);
                manualDepthListFormDisplayed = true;
                buttonShowRecord.Text = "Hide Records";
            }
            else
            {
                manualDepthListForm.Hide();
                manualDepthListFormDisplayed = false;
                buttonShowRecord.Text = "Show Records";
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Fills the dialog with the current odometer value and save permission. On OK, the edited
        /// values are copied into commonParam, the whole set is sent in one SET_COMMON_PARAM, and
        /// the alarm threshold and indicator are refreshed.
        /// </summary>
        private void depthTrackerSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dtSetupForm.updateValues(totalMeters, saveParameterAllowed);
            if (dtSetupForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                commonParam.Datum = dtSetupForm.nDatum;
                updateDatumLabel();

                commonParam.DatumAlarmDistance = dtSetupForm.nDatumAlarmDistance;
                
                commonParam.CurrentLogType = dtSetupForm.nCurrentLogType;
                // Only the fields of the chosen log type are copied; the other type's values keep
                // their previous settings.
                if (dtSetupForm.nCurrentLogType == CommonParameter.LogType.LOG_TYPE_DISTANCE)
                {
                    commonParam.LogDistanceInterval = dtSetupForm.nLogDistanceInterval;
                    commonParam.DistanceIndicatorWarningDistance = dtSetupForm.nDistanceIndicatorWarningDistance;
                }
                else
                {
                    commonParam.LogTimeInterval = dtSetupForm.nLogTimeInterval;
                    commonParam.TimerIndicatorStopPeriod = dtSetupForm.nTimerIndicatorStopPeriod;
                    commonParam.LogTimePosition = dtSetupForm.nLogTimePosition;
                }

                // The dialog reports a request to flip the encoder direction, so the stored flag
                // is inverted rather than overwritten.
                if (dtSetupForm.nChangeEncoderDirection == true )
                {
                    commonParam.IsEncoderClockwisePositive = !commonParam.IsEncoderClockwisePositive;
                }
                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.SET_COMMON_PARAM, commonParam.toByteArray()));

                updateDatumAlarmCheckVariables();

                indicatorForm.setLogType(commonParam.CurrentLogType);
                indicatorForm.setWarningParameters(commonParam.LogTimeInterval, commonParam.TimerIndicatorStopPeriod,
                                                    commonParam.LogDistanceInterval, commonParam.DistanceIndicatorWarningDistance);

                updateMessageOutput(DateTime.Now.ToString() + ", Depth Tracker Settings saved\n", Color.Black);
            }
        }

        /// <summary>
        /// The entered password is compared with the pins stored in controlParam. When the device
        /// is not recording, the datum is zeroed and sent before the dialog opens.
        /// </summary>
        private void calibrationSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            passwordForm.setTitle("Calibration Setup Password");
            if (passwordForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (passwordForm.EnteredPassword.Equals(controlParam.CalSetupPins))
                {
                    //set datum to zero prior to enter calibration setup                    
                    if (saveParameterAllowed == true)
                    {
                        commonParam.Datum = 0;
                        updateDatumLabel();
                        bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.SET_COMMON_PARAM, commonParam.toByteArray()));
                    }
                    calSetupForm.updateValues(saveParameterAllowed);
                    // The flag is true only while the modal dialog is open; periodic packets
                    // processed during that time feed live depth to the calibration form.
                    calibrationSetupFormDisplayed = true;
                    calSetupForm.updateDepthValue(depthInLocalUnit);
                    if (calSetupForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        commonParam.CalFactor = calSetupForm.nCalFactor;
                        bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.SET_COMMON_PARAM, commonParam.toByteArray()));

                        updateMessageOutput(DateTime.Now.ToString() + ", Calibration Settings saved\n", Color.Black);
                    }

                    // The flag is reset whether the dialog ended with OK or cancel, so later
                    // packets stop updating the closed form.
                    calibrationSetupFormDisplayed = false;
                }
                else
                {
                    MessageBox.Show(this, "Wrong Password!", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// After the password check, system parameters are requested before the modal dialog opens
        /// so their reply can refresh it; on OK, the edited values go out in one SET_CONTROL_PARAM.
        /// The item is hidden afterwards, and showMasterSettingMenuItem makes it visible again.
        /// </summary>
        private void masterSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            passwordForm.setTitle("Master Setup Password");
            if (passwordForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (passwordForm.EnteredPassword.Equals(controlParam.MasterSetupPins))
                {
                    bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.REQ_SYS_PARAM));
                    masterSetupForm.updateValues(totalMeters, saveParameterAllowed);
                    if (masterSetupForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        controlParam.FactoryCalFactor = masterSetupForm.nFactoryCal;
                        controlParam.CalSetupPins = masterSetupForm.nCalPassword;
                        controlParam.MasterSetupPins = masterSetupForm.nMasterPassword;

                        controlParam.EvaluationMode = masterSetupForm.nEvaluationMode;
                        controlParam.EvaluationDistance = masterSetupForm.nEvaluationDistance;

                        controlParam.SerialNumber = masterSetupForm.nSerialNumber;
                        controlParam.AutoPwrOffIdleTime = masterSetupForm.nAutoPwrOffIdleTime;
                        controlParam.AutoPwrOffClientIdleTime = masterSetupForm.nAutoPwrOffClientIdleTime;

                        bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.SET_CONTROL_PARAM, controlParam.toByteArray()));

                        updateMessageOutput(DateTime.Now.ToString() + ", Master Settings saved\n", Color.Black);
                    }

                    masterSetupToolStripMenuItem.Visible = false;
                }
                else
                {
                    MessageBox.Show(this, "Wrong Password!", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The datum label gets its unit suffix and is truncated to two places, like the depth.
        /// </summary>
        private void updateDatumLabel()
        {
            if (Unit == DistanceUnit.METER)
            {
                labelDatum.Text = string.Format("{0:F2} m", truncateDouble(commonParam.Datum, 2));
            }
            else
            {
                labelDatum.Text = string.Format("{0:F2} ft", truncateDouble(commonParam.Datum, 2));
            }
        }

        /// <summary>
        /// Switches the display to metres: converts the held depth and speed, relabels the units,
        /// passes the unit to the parameter objects and child forms, and recomputes the alarm
        /// threshold. It does nothing when metres are already selected.
        /// </summary>
        private void meterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Unit == DistanceUnit.FEET)
            {
                Unit = DistanceUnit.METER;
                meterToolStripMenuItem.Checked = true;
                feetToolStripMenuItem.Checked = false;

                commonParam.DistanceUnit = DistanceUnit.METER;
                controlParam.DistanceUnit = DistanceUnit.METER;
                sysParam.DistanceUnit = DistanceUnit.METER;               

                // 10 ft * 0.3048 = 3.048 m; the label is rounded here, and the next periodic
                // packet shows it truncated again.
                depthInLocalUnit = depthInLocalUnit * FT_TO_M;
                labelDepth.Text = string.Format("{0:F2}", depthInLocalUnit);
                lineSpeedInLocalUnit = lineSpeedInLocalUnit * FT_TO_M;
                labelLineSpeed.Text = string.Format("{0:F2}", lineSpeedInLocalUnit);
                labelDatum.Text = string.Format("{0:F1} m", commonParam.Datum);
                labelDepthUnit.Text = "m";
                labelLineSpeedUnit.Text = "m/min";

                manualDepthListForm.setUnit(Unit);
                updateDatumAlarmCheckVariables();
                indicatorForm.setUnit(DistanceUnit.METER);
                indicatorForm.setWarningParameters(commonParam.LogTimeInterval, commonParam.TimerIndicatorStopPeriod,
                                                    commonParam.LogDistanceInterval, commonParam.DistanceIndicatorWarningDistance);
            }
        }

        /// <summary>
        /// Mirror of meterToolStripMenuItem_Click for feet, dividing instead of multiplying.
        /// </summary>
        private void feetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Unit == DistanceUnit.METER)
            {
                Unit = DistanceUnit.FEET;
                meterToolStripMenuItem.Checked = false;
                feetToolStripMenuItem.Checked = true;

                commonParam.DistanceUnit = DistanceUnit.FEET;
                controlParam.DistanceUnit = DistanceUnit.FEET;
                sysParam.DistanceUnit = DistanceUnit.FEET;                

                // 3.048 m / 0.3048 = 10 ft.
                depthInLocalUnit = depthInLocalUnit / FT_TO_M;
                labelDepth.Text = string.Format("{0:F2}", depthInLocalUnit);
                lineSpeedInLocalUnit = lineSpeedInLocalUnit / FT_TO_M;
                labelLineSpeed.Text = string.Format("{0:F2}", lineSpeedInLocalUnit);
                labelDatum.Text = string.Format("{0:F1} ft", commonParam.Datum);
                labelDepthUnit.Text = "ft";
                labelLineSpeedUnit.Text = "ft/min";

                manualDepthListForm.setUnit(Unit);
                updateDatumAlarmCheckVariables();
                indicatorForm.setUnit(DistanceUnit.FEET);
                indicatorForm.setWarningParameters(commonParam.LogTimeInterval, commonParam.TimerIndicatorStopPeriod,
                                                    commonParam.LogDistanceInterval, commonParam.DistanceIndicatorWarningDistance);
            }
        }

        /// <summary>
        /// Warns when the device still holds records, since starting a log erases them; the buttons
        /// change only when the logging status arrives.
        /// </summary>
        private void buttonLogRecord_Click(object sender, EventArgs e)
        {
            bool proceedToStart = true;
            if (logRecordCount > 0)
            {
                DialogResult res = MessageBox.Show(this, "Log is not empty, this will erase current log in the device and start a new log!\nDo you want to continue?",
                                            "Log Not Empty", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (res == DialogResult.Yes)
                {
                    proceedToStart = true;
                }
                else
                {
                    proceedToStart = false;
                }
            }

            if (proceedToStart == true)
            {
                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_START));
                waitingForLogRecordAck = true;
            }
        }

        /// <summary>
        /// Stop updates the buttons at once instead of waiting for a status; the download offer
        /// uses the last record count received.
        /// </summary>
        private void buttonLogStop_Click(object sender, EventArgs e)
        {
            bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_STOP));
            updateMessageOutput(DateTime.Now.ToString() + ", Log recording stopped\n", Color.Black);
            setupLogControlButtons(LOG_STOPPED);

            if (logRecordCount > 0)
            {
                DialogResult res = MessageBox.Show(this, "Do you want to download the log now?\n(You can download later via Log menu)",
                                                        "Download Log", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    startLogDownload();
                }
            }
        }

        private void downloadLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startLogDownload();
        }

        /// <summary>
        /// The help file is looked up in the directory of the executing assembly.
        /// </summary>
        private void contentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String path = curDir + "\\" + contentFilename;
            Help.ShowHelp(this, path);
        }

        /// <summary>
        /// Asks for a target file and, if it exists, opens it exclusively once to detect another
        /// program holding it; the test stream is closed in finally. The name is stored before
        /// LOG_DOWNLOAD_REQ because the ack handler and the save thread read it.
        /// </summary>
        private void startLogDownload()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "Csv File (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog.Title = "Save Log";

            if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.FileName != "")
            {
                bool fileFailed = false;
                if (File.Exists(saveFileDialog.FileName))
                {
                    FileStream fileStream = null;
                    try
                    {
                        // FileShare.None makes the open fail while any other handle is open on the
                        // file, and that failure is the in-use check.
                        fileStream = File.Open(saveFileDialog.FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    }
                    catch (IOException)
                    {
                        MessageBox.Show(this, "Unable to save, File is in use by other application!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        fileFailed = true;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(this, "Don't have permission to access file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        fileFailed = true;
                    }
                    finally
                    {
                        if (fileStream != null)
                            fileStream.Close();
                    }
                }

                if (fileFailed == false)
                {
                    logDownloadFileName = saveFileDialog.FileName;
                    bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_DOWNLOAD_REQ));
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before telling the device to clear its stored log.
        /// </summary>
        private void clearLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(this, "Are you sure you want to clear the log stored in the device?", "Confirmation",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_CLEAR_RECORD));
                updateMessageOutput(DateTime.Now.ToString() + ", Log cleared\n", Color.Black);
            }
        }

        /// <summary>
        /// The device's answer arrives later in onTokenRequestAcknowledged.
        /// </summary>
        private void acquireControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(this, "Proceed to aqcuire control ?", "Confirmation",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.CONTROL_TOKEN_REQ));
            }
        }

        /// <summary>
        /// Runs a synchronous GET on the UI thread, so the window does not respond until the server
        /// answers or the request times out. Reads the version and url children of the update
        /// element whose appId is 'WDT', then compares versions.
        /// </summary>
        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HttpWebResponse webResponse = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(updateXmlUri.AbsoluteUri);
                request.UserAgent = "WDT Software";
                request.Method = "GET";

                webResponse = (HttpWebResponse)request.GetResponse();

                // GetResponse throws WebException for error statuses, which the catch below
                // reports; this branch sees only other non-OK responses.
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader stream = new StreamReader(webResponse.GetResponseStream());
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, DTDs or entities that point to outside resources are not
                    // fetched while the document loads.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(new StringReader(stream.ReadToEnd()));

                    XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("//update[@appId='WDT']");
                    if (xmlNode != null)
                    {
                        // A malformed version string or a missing child element throws, and the
                        // catch reports it as a connection failure.
                        versionFromUpdateXml = System.Version.Parse(xmlNode["version"].InnerText);
                        updatePageUrl = xmlNode["url"].InnerText;
                        if (currentVersion.CompareTo(versionFromUpdateXml) < 0)
                        {
                             if (MessageBox.Show(this, "A new version of Wireless Depth Tracker™ is available, would you like to open the download page?", 
                                                    "New Version Available", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                             {
                                 Uri pageUri;
                                 // Only absolute http or https URLs are passed to the shell.
                                 if (Uri.TryCreate(updatePageUrl, UriKind.Absolute, out pageUri) &&
                                     (pageUri.Scheme == Uri.UriSchemeHttp || pageUri.Scheme == Uri.UriSchemeHttps))
                                 {
                                     System.Diagnostics.Process.Start(pageUri.AbsoluteUri);
                                 }
                             }
                        }
                        else
                        {
                            MessageBox.Show(this, "You have the latest version", "Wireless Depth Tracker™", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Unable to process update information, please contact Northwind Instruments Pty Ltd",
                                    "Wireless Depth Tracker™", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, "Unable to retrieve update information from server", "Wireless Depth Tracker™", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch
            {
                MessageBox.Show(this, "Unable to connect to update server, please try again.", "Wireless Depth Tracker™", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Closing the response also closes its stream, on the error paths as well.
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
        }

        /// <summary>
        /// The UI changes for a release happen in onTokenReleaseAcknowledged once the device
        /// confirms.
        /// </summary>
        private void releaseControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(this, "Proceed to release control ?", "Confirmation",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.CONTROL_TOKEN_RELEASE));
            }
        }

        /// <summary>
        /// Truncates toward zero through decimal to avoid binary rounding: 12.349 becomes 1234.9,
        /// then 1234, then 12.34, and -1.239 becomes -1.23. The cast throws OverflowException for
        /// NaN, infinity or values beyond decimal's range.
        /// </summary>
        private decimal truncateDouble(double value, int places)
        {
            decimal dValue = (decimal)value;
            decimal dFactor = 1;
            for (int i = 0; i < places; i++)
            {
                dFactor *= 10;
            }

            return decimal.Truncate(dValue * dFactor) / dFactor;
        }

        private void clearEventOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBoxMessageOutput.Clear();
        }

        /// <summary>
        /// Opens or closes the relay depending on the menu check; closing also detaches the data
        /// handler and reports the port name.
        /// </summary>
        private void connectToVirtualCOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (connectToVirtualCOMToolStripMenuItem.Checked == false)
            {                
                // Ports are probed on a worker thread while the notification dialog blocks the UI.
                // The worker ends by marshalling back to close it; under Mono only closing, not
                // hiding, a modal dialog enables this form again.
                Thread thread = new Thread(searchAvailableSerialPort);
                thread.Start();
                serialSearchNotificationForm.ShowDialog(this);
            }
            else
            {
                if (serialPort != null)
                {
                    if (serialPort.IsOpen == true)
                    {
                        serialPort.Close();
                    }
                }
                connectToVirtualCOMToolStripMenuItem.Checked = false;
                connectToVirtualCOMToolStripMenuItem.Text = "Connect to Virtual COM...";
                serialPort.DataReceived -= onVirtualComDataReceived;
                updateMessageOutput(DateTime.Now.ToString() + ", Disconnected from " + selectVirtualComForm.selectedPortName + "\n", Color.Black);                
            }
        }

        /// <summary>
        /// Runs on a worker thread. A port counts as available only if it can be opened and closed
        /// now; ports that throw are written to the console and left out.
        /// </summary>
        private void searchAvailableSerialPort()
        {
            List<String> portNames = new List<string>();

            foreach (string portName in System.IO.Ports.SerialPort.GetPortNames())
            {
                try
                {
                    System.IO.Ports.SerialPort p = new System.IO.Ports.SerialPort(portName);
                    p.Open();
                    if (p.IsOpen == true)
                    {
                        p.Close();
                        portNames.Add(portName);
                    }                   
                }
                catch (Exception ex)
                {
                    Console.WriteLine(portName + " is in use, " + ex.Message);                    
                }
            }

            updateAndDisplaySelectVirtualComForm(portNames);
        }

        /// <summary>
        /// Runs on the UI thread inside the search dialog's modal loop: closes that dialog, lists
        /// the ports, and opens the chosen one with SerialPort's default settings.
        /// </summary>
        private void updateAndDisplaySelectVirtualComForm(List<String> portNames)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action<List<String>>(updateAndDisplaySelectVirtualComForm), portNames);
            }
            else
            {
                serialSearchNotificationForm.Close();
                selectVirtualComForm.updatePortList(portNames);
                if (selectVirtualComForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Each selection creates a new SerialPort object that replaces any earlier
                    // one.
                    serialPort = new System.IO.Ports.SerialPort(selectVirtualComForm.selectedPortName);
                    try
                    {
                        serialPort.Open();
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Error Opening Virtual Serial Ports");
                    }
                    // Success is judged by IsOpen, so a failed Open falls through to the failure
                    // message.
                    if (serialPort.IsOpen == true)
                    {
                        connectToVirtualCOMToolStripMenuItem.Checked = true;
                        connectToVirtualCOMToolStripMenuItem.Text = "Connected to " + selectVirtualComForm.selectedPortName;
                        serialPort.DataReceived += onVirtualComDataReceived;

                        updateMessageOutput(DateTime.Now.ToString() + ", Connected to " + selectVirtualComForm.selectedPortName + "\n", Color.Black);

                    }
                    else
                    {
                        updateMessageOutput(DateTime.Now.ToString() + ", Failed to connect to " + selectVirtualComForm.selectedPortName + "\n", Color.Black);
                    }
                }
            }
        }

        /// <summary>
        /// This marshals itself from the serial port's thread to the UI thread. 'D' replies with the
        /// depth, speed and unit, 'R' starts logging, and 'S' stops it. Any other byte is ignored.
        /// Replies are 'R', 'S', or 'N' when the matching button is disabled.
        /// </summary>
        public void onVirtualComDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.IO.Ports.SerialDataReceivedEventHandler(onVirtualComDataReceived), sender, e);
                return;
            }
            System.IO.Ports.SerialPort s = (System.IO.Ports.SerialPort)sender;
            // One byte is consumed per event; if several bytes arrive under one event, the rest
            // wait in the buffer for a later event.
            int c = s.ReadByte();
            if (c == 'D')
            {                                
                // Example reply: 'D:12.34567,L:30.00000,U:M ' with a trailing space; the values
                // are the held display-unit figures in invariant culture.
                s.Write("D:" + string.Format(CultureInfo.InvariantCulture, "{0:F5}",depthInLocalUnit) + ",L:" + string.Format(CultureInfo.InvariantCulture, "{0:F5}",lineSpeedInLocalUnit) + ",U:" + (Unit == DistanceUnit.METER ? "M" : "FT")+" ");
            }            
            else if (c == 'R')
            {
                // The button's Enabled state gates remote commands, so they obey the same logging
                // state as the UI.
                if (buttonLogRecord.Enabled == true)
                {
                    bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_START));
                    waitingForLogRecordAck = true;
                    s.Write("R");
                }
                else
                {
                    s.Write("N");
                }
            }
            else if (c == 'S')
            {
                if (buttonLogStop.Enabled == true)
                {
                    bluetoothComms.sendCommand(new CommandMessage(CommandMessage.Command.LOG_STOP));
                    updateMessageOutput(DateTime.Now.ToString() + ", Log recording stopped\n", Color.Black);
                    setupLogControlButtons(LOG_STOPPED);                    
                    s.Write("S");
                }
                else
                { 
                    s.Write("N");
                }
            }
        }

        /// <summary>
        /// Public entry that reveals the Master Setup item; the master setup handler hides it again
        /// after each use.
        /// </summary>
        public void showMasterSettingMenuItem()
        {
            masterSetupToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Shrinks the window to the depth and speed table and hides the other panels. An open
        /// indicator is hidden but keeps its flag, so it still gets updates and normal mode shows
        /// it again.
        /// </summary>
        private void minimalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (displayMode == DisplayMode.NORMAL)
            {
                displayMode = DisplayMode.MINIMAL;
                minimalToolStripMenuItem.Checked = true;
                normalToolStripMenuItem.Checked = false;

                this.Size = new System.Drawing.Size(420, 180);

                groupBoxDatum.Visible = false;
                richTextBoxMessageOutput.Visible = false;
                groupBoxLogFile.Visible = false;
                groupBoxManualRecord.Visible = false;
                buttonIndicatorDrawer.Visible = false;
                if (indicatorFormDisplayed == true)
                {
                    indicatorForm.Hide();
                }
                toolStripBatteryStateLabel.Visible = false;
            }
        }

        /// <summary>
        /// Restores the full layout; a drawer that was open is shown again and repositioned by
        /// UpdateFormBounds, and focus returns to this form.
        /// </summary>
        private void normalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (displayMode == DisplayMode.MINIMAL)
            {
                displayMode = DisplayMode.NORMAL;
                normalToolStripMenuItem.Checked = true;
                minimalToolStripMenuItem.Checked = false;

                this.Size = new System.Drawing.Size(570, 336);

                groupBoxDatum.Visible = true;
                richTextBoxMessageOutput.Visible = true;
                groupBoxLogFile.Visible = true;
                groupBoxManualRecord.Visible = true;
                buttonIndicatorDrawer.Visible = true;
                if (indicatorFormDisplayed == true)
                {
                    indicatorForm.Show();
                    indicatorForm.UpdateFormBounds();
                    this.Focus();
                }
                toolStripBatteryStateLabel.Visible = true;
            }
        }

    }
}
