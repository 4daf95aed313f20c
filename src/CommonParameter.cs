using System;
using System.Linq;
using System.Text;

namespace WirelessDepthTracker
{
    /// <summary>
    /// CommonParameter class.
    /// </summary>
    public class CommonParameter
    {
        /// <summary>
        /// Packet length 34 byte payload.
        /// </summary>
        public const uint PACKET_LENGTH = 34;

        /// <summary>
        /// set to true, if CommonParameter valid, is updated from tracker.(using getCommonParameter)
        /// </summary>
        private bool _isSet;

        /// <summary>
        /// the backing field for "Datum"
        /// </summary>
        private double _datum;

        /// <summary>
        /// the backing field for "DatumAlarmDistance"
        /// </summary>
        private double _datumAlarmDistance;

        /// <summary>
        /// the backing field for "LogDistanceInterval"
        /// </summary>
        private double _logDistanceInterval;

        /// <summary>
        /// the backing field for "DistanceIndicatorWarningDistance"
        /// </summary>
        private double _distanceIndicatorWarningDistance;

        /// <summary>
        /// Get whether the data is set/updated.
        /// </summary>
        public bool IsSet { get { return _isSet; } }

        /// <summary>
        /// Get/set firmware version.
        /// </summary>
        public string FirmwareVersion { get; private set; }

        /// <summary>
        /// Get/set datum based on current distance unit.
        /// </summary>
        public double Datum
        {
            // Fields hold metres; imperial reads divide by MainForm.FT_TO_M, so a stored 3.048
            // reads back as 10 ft if FT_TO_M is 0.3048.
            get 
            { 
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _datum;

                return _datum / MainForm.FT_TO_M;
            }
            // Imperial writes multiply back to metres, so switching DistanceUnit changes what is
            // read but never the stored value.
            set
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    _datum = value;
                else
                    _datum = value * MainForm.FT_TO_M;
            }
        }

        /// <summary>
        /// Get/set datum alarm distance based on current distance unit.
        /// </summary>
        public double DatumAlarmDistance
        {
            get 
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _datumAlarmDistance;

                return _datumAlarmDistance / MainForm.FT_TO_M;
            }
            set
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    _datumAlarmDistance = value;
                else
                    _datumAlarmDistance = value * MainForm.FT_TO_M;
            }
        }

        /// <summary>
        /// LogType enum follows the type defined in communication protocol.
        /// </summary>
        public enum LogType
        {
            LOG_TYPE_DISTANCE = 0,
            LOG_TYPE_TIME = 1
        };

        /// <summary>
        /// Get/set current log type.
        /// </summary>
        public LogType CurrentLogType { get; set; }

        /// <summary>
        /// the default unit is meter, however can be set by constructor.(MainForm.DistanceUnit)
        /// </summary>
        public MainForm.DistanceUnit DistanceUnit { get; set; }

        /// <summary>
        /// Get/set log distance interval according to current distance unit.
        /// </summary>
        public double LogDistanceInterval
        {
            get
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _logDistanceInterval;

                return _logDistanceInterval / MainForm.FT_TO_M;
            }
            set
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                     _logDistanceInterval = value;
                else 
                    _logDistanceInterval = value * MainForm.FT_TO_M;
                
            }
        }

        /// <summary>
        /// Get/set Distance IndicatorWarning distance based on current distance unit.
        /// </summary>
        public double DistanceIndicatorWarningDistance
        {
            get
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _distanceIndicatorWarningDistance;

                return _distanceIndicatorWarningDistance / MainForm.FT_TO_M;
            }
            set
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    _distanceIndicatorWarningDistance = value;
                else
                    _distanceIndicatorWarningDistance = value * MainForm.FT_TO_M;
            }
        }

        /// <summary>
        /// Get/set log time interval.
        /// </summary>
        public uint LogTimeInterval { get; set; }

        /// <summary>
        /// Get/set LogTimePosition.
        /// </summary>
        public uint LogTimePosition { get; set; }

        /// <summary>
        /// Get/set TimerIndicatorStopPeriod.
        /// </summary>
        public uint TimerIndicatorStopPeriod { get; set; }

        /// <summary>
        /// Get/set whether the encoder clockwise is positive direction.
        /// </summary>
        public bool IsEncoderClockwisePositive { get; set; }

        /// <summary>
        /// Get/set calibration factor.
        /// </summary>
        public double CalFactor { get; set; }

        /// <summary>
        /// Constructor, specifying DistanceUnit being used and reset all values.
        /// </summary>
        /// <param name="unit"></param>
        public CommonParameter(MainForm.DistanceUnit unit)
        {
            // resetValues runs before DistanceUnit is assigned; it touches only backing fields, so
            // the unit does not affect the defaults.
            resetValues();
            DistanceUnit = unit;
        }

        /// <summary>
        /// Reset all data to their default values.
        /// </summary>
        public void resetValues()
        {

            _isSet = false;
            FirmwareVersion = "";
            _datum = 0;
            // The only non-zero default; it is in metres, so an imperial read shows it converted.
            _datumAlarmDistance = 5;
            CurrentLogType = LogType.LOG_TYPE_DISTANCE;
            _logDistanceInterval = 0.0;
            _distanceIndicatorWarningDistance = 0.0;
            LogTimeInterval = 0;
            LogTimePosition = 0;
            TimerIndicatorStopPeriod = 0;
            IsEncoderClockwisePositive = false;
            CalFactor = 0.0;
        }

        /// <summary>
        /// Update value of CommonParameter from decoded payload.
        /// </summary>
        /// <param name="commonParameterPayload"></param>
        /// <param name="dataOffset"></param>
        public void updateFromPayload(byte[] commonParameterPayload, int dataOffset)
        {
            // The decoded layout has a 5-byte firmware string before the fields that toByteArray
            // writes, so every offset here is 5 more than the matching encode offset.
            _isSet = true;
            FirmwareVersion = System.Text.Encoding.ASCII.GetString(commonParameterPayload, dataOffset, 5);
            // Distances travel as signed integers in units of 1e-5 m; a raw 150000 decodes as 1.5
            // m.
            _datum = BitConverter.ToInt32(commonParameterPayload, dataOffset + 5) / 100000.0;
            _datumAlarmDistance = BitConverter.ToInt32(commonParameterPayload, dataOffset + 9) / 100000.0;
            // Any byte other than 0 or 1 leaves CurrentLogType at its previous value.
            switch (commonParameterPayload[dataOffset + 13])
            {
                case 0:
                    CurrentLogType = LogType.LOG_TYPE_DISTANCE;
                    break;
                case 1:
                    CurrentLogType = LogType.LOG_TYPE_TIME;
                    break;
            }
            // The log distance interval is unsigned on the wire, unlike the other distances.
            _logDistanceInterval = BitConverter.ToUInt32(commonParameterPayload, dataOffset + 14) / 100000.0;
            _distanceIndicatorWarningDistance = BitConverter.ToInt32(commonParameterPayload, dataOffset + 18) / 100000.0;
            LogTimeInterval = BitConverter.ToUInt32(commonParameterPayload, dataOffset + 22);
            LogTimePosition = BitConverter.ToUInt32(commonParameterPayload, dataOffset + 26);
            TimerIndicatorStopPeriod = BitConverter.ToUInt32(commonParameterPayload, dataOffset + 30);
            // Any non-zero byte counts as clockwise positive.
            if (commonParameterPayload[dataOffset + 34] == 0)
                IsEncoderClockwisePositive = false;
            else
                IsEncoderClockwisePositive = true;
            // The calibration factor is scaled by 1e12; a raw 500000000 decodes as 0.0005.
            CalFactor = BitConverter.ToInt32(commonParameterPayload, dataOffset + 35) / 1000000000000.0;

        }

        /// <summary>
        /// Return 34 byte array representing payload of CommonParameter packet.
        /// </summary>
        /// <returns></returns>
        public byte[] toByteArray()
        {
            // The encoded payload has no firmware version field, so it is 34 bytes, matching
            // PACKET_LENGTH.
            byte[] rdata = new byte[PACKET_LENGTH];

            // Values are rounded to the nearest 1e-5 m before the cast, so a decoded value encodes
            // back to the same integer: 1.234567 m becomes 123457.
            Array.Copy(BitConverter.GetBytes((Int32)Math.Round(_datum * 100000)), 0, rdata, 0, 4);
            Array.Copy(BitConverter.GetBytes((Int32)Math.Round(_datumAlarmDistance * 100000)), 0, rdata, 4, 4);
            switch (CurrentLogType)
            {
                case LogType.LOG_TYPE_DISTANCE:
                    rdata[8] = 0;
                    break;
                case LogType.LOG_TYPE_TIME:
                    rdata[8] = 1;
                    break;
            }
            Array.Copy(BitConverter.GetBytes((UInt32)Math.Round(_logDistanceInterval * 100000)), 0, rdata, 9, 4);
            Array.Copy(BitConverter.GetBytes((Int32)Math.Round(_distanceIndicatorWarningDistance * 100000)), 0, rdata, 13, 4);
            Array.Copy(BitConverter.GetBytes(LogTimeInterval), 0, rdata, 17, 4);
            Array.Copy(BitConverter.GetBytes(LogTimePosition), 0, rdata, 21, 4);
            Array.Copy(BitConverter.GetBytes(TimerIndicatorStopPeriod), 0, rdata, 25, 4);
            if (IsEncoderClockwisePositive == false)
                rdata[29] = 0;
            else
                rdata[29] = 1;
            // With the 1e12 scale, a CalFactor above about 0.00215 leaves the Int32 range when
            // cast.
            Array.Copy(BitConverter.GetBytes((Int32)Math.Round(CalFactor * 1000000000000.0)), 0, rdata, 30, 4);
            return rdata;
        }
    }
}
