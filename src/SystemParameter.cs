using System;
using System.Linq;

namespace WirelessDepthTracker
{
    /// <summary>
    /// SystemParameter class.
    /// </summary>
    public class SystemParameter
    {
        /// <summary>
        /// the backing field for "MaxLineSpeed"
        /// </summary>
        private double _maxLineSpeed;

        /// <summary>
        /// Get/set current distance unit.
        /// </summary>
        public MainForm.DistanceUnit DistanceUnit { get; set; }
        
        /// <summary>
        /// Get MinAmbientTemperature
        /// </summary>
        public double MinAmbientTemperature { get; private set; }
        
        /// <summary>
        /// Get MaxAmbientTemperature
        /// </summary>
        public double MaxAmbientTemperature { get; private set; }
        
        /// <summary>
        /// Get LifetimeOnDuration
        /// </summary>
        public uint LifetimeOnDuration { get; private set; }
        
        /// <summary>
        /// Get PowerOnCycleCount
        /// </summary>
        public uint PowerOnCycleCount { get; private set; }
        
        /// <summary>
        /// Get AutoPowerOffCount
        /// </summary>
        public uint AutoPowerOffCount { get; private set; }
        
        /// <summary>
        /// Get MaxDeviceONDuration
        /// </summary>
        public uint MaxDeviceOnDuration { get; private set; }
        
        /// <summary>
        /// Get MaxLineSpeed according to current distance unit.
        /// </summary>
        public double MaxLineSpeed
        {
            get
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _maxLineSpeed;

                // Divides by FT_TO_M for imperial, like the distance properties; the stored value
                // is never converted.
                return _maxLineSpeed / MainForm.FT_TO_M;
            }
        }
        
        /// <summary>
        /// Get BatteryLowPowerOffCount
        /// </summary>
        public uint BatteryLowPowerOffCount { get; private set; }
        
        /// <summary>
        /// Get ChargingFailedCount
        /// </summary>
        public uint ChargingFailedCount { get; private set; }
        
        /// <summary>
        /// Get BatteryProtectionDeactivatedCount
        /// </summary>
        public uint BatteryProtectionDeactivatedCount { get; private set; }

        /// <summary>
        /// Constructor, specifying current distance unit.
        /// </summary>
        /// <param name="unit"></param>
        public SystemParameter(MainForm.DistanceUnit unit)
        {
            resetValues();
            DistanceUnit = unit;
        }

        /// <summary>
        /// Reset all parameters to default.
        /// </summary>
        public void resetValues()
        {
            MinAmbientTemperature = 0.0;
            MaxAmbientTemperature = 0.0;
            LifetimeOnDuration = 0;
            PowerOnCycleCount = 0;
            AutoPowerOffCount = 0;
            MaxDeviceOnDuration = 0;
            _maxLineSpeed = 0;
            BatteryLowPowerOffCount = 0;
            ChargingFailedCount = 0;
            BatteryProtectionDeactivatedCount = 0;
        }

        /// <summary>
        /// Update from decoded payload.
        /// </summary>
        /// <param name="internalParameterPayload"></param>
        /// <param name="dataOffset"></param>
        public void updateFromPayload(byte[] internalParameterPayload, int dataOffset)
        {
            // Temperatures are signed integers in thousandths of a degree; a raw -5250 decodes as
            // -5.25.
            MinAmbientTemperature = BitConverter.ToInt32(internalParameterPayload, dataOffset) / 1000.0;
            MaxAmbientTemperature = BitConverter.ToInt32(internalParameterPayload, dataOffset + 4) / 1000.0;
            LifetimeOnDuration = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 8);
            PowerOnCycleCount = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 12);
            AutoPowerOffCount = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 16);
            MaxDeviceOnDuration = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 20);
            // Line speed is a 16-bit field in hundredths, so the fields that follow start at
            // offset 26 rather than 28; a raw 1234 decodes as 12.34.
            _maxLineSpeed = BitConverter.ToUInt16(internalParameterPayload, dataOffset + 24) / 100.0;
            BatteryLowPowerOffCount = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 26);
            ChargingFailedCount = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 30);
            BatteryProtectionDeactivatedCount = BitConverter.ToUInt32(internalParameterPayload, dataOffset + 34);
        }
    }
}
