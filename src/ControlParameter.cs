using System;
using System.Linq;
using System.Text;

namespace WirelessDepthTracker
{
    /// <summary>
    /// ControlParameter class
    /// </summary>
    public class ControlParameter
    {
        /// <summary>
        /// Packet length of 33 byte payload
        /// </summary>
        public const uint PACKET_LENGTH = 33;

        /// <summary>
        /// Set to true if ControlParameter is valid, is updated from tracker.(using getControlParameter)
        /// </summary>
        private bool _isSet;

        /// <summary>
        /// the backing field for "EvaluationDistance"
        /// </summary>
        private uint _evaluationDistance;

        /// <summary>
        /// Get/set FactoryCalFactor.
        /// </summary>
        public double FactoryCalFactor { get; set; }

        /// <summary>
        /// Get/set CalSetupPins.
        /// </summary>
        public string CalSetupPins { get; set; }

        /// <summary>
        /// Get/set MasterSetupPins.
        /// </summary>
        public string MasterSetupPins { get; set; }

        /// <summary>
        /// Get/set SerialNumber.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Get/set EvaluationMode.
        /// </summary>
        public bool EvaluationMode { get; set; }

        /// <summary>
        /// Get/set EvaluationDistance according to current distance unit.
        /// </summary>
        public uint EvaluationDistance
        {
            // Unlike the double properties, both directions truncate to uint, so imperial round
            // trips can lose up to one unit.
            get
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _evaluationDistance;

                return (uint)(_evaluationDistance / MainForm.FT_TO_M);
            }
            set
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    _evaluationDistance = value;
                else
                    _evaluationDistance = (uint)(value * MainForm.FT_TO_M);
            }
        }

        /// <summary>
        /// Get/set AutoPwrOffIdleTime.
        /// </summary>
        public uint AutoPwrOffIdleTime { get; set; }

        /// <summary>
        /// Get/set AutoPwrOffClientIdleTime.
        /// </summary>
        public uint AutoPwrOffClientIdleTime { get; set; }

        /// <summary>
        /// Get/set DistanceUnit being used.
        /// </summary>
        public MainForm.DistanceUnit DistanceUnit { get; set; }

        /// <summary>
        /// Get whether the ControlParameter object is set.
        /// </summary>
        public bool IsSet { get { return _isSet; } }

        /// <summary>
        /// Constructor, specifying DistanceUnit being used.
        /// </summary>
        /// <param name="unit"></param>
        public ControlParameter(MainForm.DistanceUnit unit)
        {
            resetValues();
            DistanceUnit = unit;
        }

        /// <summary>
        /// Reset all value to their defaults.
        /// </summary>
        public void resetValues()
        {
            _isSet = false;
            FactoryCalFactor = 0.0;
            CalSetupPins = "";
            MasterSetupPins = "";
            SerialNumber = "";
            EvaluationMode = false;
            // Goes through the setter rather than the field; with a value of 0 the unit makes no
            // difference.
            EvaluationDistance = 0;
            AutoPwrOffIdleTime = 0;
            AutoPwrOffClientIdleTime = 0;
        }

        /// <summary>
        /// Update value of ControlParameter from decoded payload.
        /// </summary>
        /// <param name="controlParameterPayload"></param>
        /// <param name="dataOffset"></param>
        public void updateFromPayload(byte[] controlParameterPayload, int dataOffset)
        {
            _isSet = true;
            // Same 1e12 scaling as the calibration factor in CommonParameter.
            FactoryCalFactor = BitConverter.ToInt32(controlParameterPayload, dataOffset) / 1000000000000.0;
            // The PIN strings are read as fixed-width ASCII fields of 4, 4 and 8 bytes; padding
            // bytes stay in the string.
            CalSetupPins = Encoding.ASCII.GetString(controlParameterPayload, dataOffset + 4, 4);
            MasterSetupPins = Encoding.ASCII.GetString(controlParameterPayload, dataOffset + 8, 4);
            SerialNumber = Encoding.ASCII.GetString(controlParameterPayload, dataOffset + 12, 8);
            if (controlParameterPayload[dataOffset + 20] == 0)
                EvaluationMode = false;
            else
                EvaluationMode = true;
            // Assigned to the field directly, so the raw device value is kept in metres whatever
            // the current unit.
            _evaluationDistance = BitConverter.ToUInt32(controlParameterPayload, dataOffset + 21);
            AutoPwrOffIdleTime = BitConverter.ToUInt32(controlParameterPayload, dataOffset + 25);
            AutoPwrOffClientIdleTime = BitConverter.ToUInt32(controlParameterPayload, dataOffset + 29);
        }

        /// <summary>
        /// Return 33 byte array representing payload of ControlParameter packet.
        /// </summary>
        /// <returns></returns>
        public byte[] toByteArray()
        {
            byte[] rdata = new byte[PACKET_LENGTH];

            Array.Copy(BitConverter.GetBytes((Int32)Math.Round(FactoryCalFactor * 1000000000000.0)), 0, rdata, 0, 4);
            // Each string fills at most its field width, 4, 4 and 8 bytes; a shorter string such as
            // the reset value leaves the rest of its field zero.
            Encoding.ASCII.GetBytes(CalSetupPins, 0, Math.Min(CalSetupPins.Length, 4), rdata, 4);
            Encoding.ASCII.GetBytes(MasterSetupPins, 0, Math.Min(MasterSetupPins.Length, 4), rdata, 8);
            Encoding.ASCII.GetBytes(SerialNumber, 0, Math.Min(SerialNumber.Length, 8), rdata, 12);
            // The decoded layout starts at the calibration factor with no prefix, so encode and
            // decode offsets match one to one.
            if (EvaluationMode == false)
                rdata[20] = 0;
            else
                rdata[20] = 1;
            Array.Copy(BitConverter.GetBytes(_evaluationDistance), 0, rdata, 21, 4);
            Array.Copy(BitConverter.GetBytes(AutoPwrOffIdleTime), 0, rdata, 25, 4);
            Array.Copy(BitConverter.GetBytes(AutoPwrOffClientIdleTime), 0, rdata, 29, 4);

            return rdata;
        }
    }
}
