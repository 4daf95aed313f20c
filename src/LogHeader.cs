using System;
using System.Linq;

namespace WirelessDepthTracker
{
    /// <summary>
    /// LogHeader class, unique payload present in certain response packet from tracker.
    /// </summary>
    public class LogHeader
    {
        /// <summary>
        /// Packet length 33 byte payload.
        /// </summary>
        public const uint PACKET_LENGTH = 33;

        /// <summary>
        /// the backing field for base "Datum"
        /// </summary>
        private double _datum;

        /// <summary>
        /// the backing field for base "Interval"
        /// </summary>
        private double _interval;

        /// <summary>
        /// the backing field for base "StartDepth"
        /// </summary>
        private double _startDepth;

        /// <summary>
        /// Get RecordCount.
        /// </summary>
        public uint RecordCount { get; private set; }

        /// <summary>
        /// Get TimeStamp.
        /// </summary>
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// Get StartDepth according to current distance unit.
        /// </summary>
        public double StartDepth
        {
            get
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _startDepth;
                else
                    return _startDepth / MainForm.FT_TO_M;
            }
        }

        /// <summary>
        /// Get Datum according to current distance unit.
        /// </summary>
        public double Datum
        {
            get
            {
                if (DistanceUnit == MainForm.DistanceUnit.METER)
                    return _datum;
                else
                    return _datum / MainForm.FT_TO_M;
            }
        }

        /// <summary>
        /// LogType enum, matching device enum in protocol specification.
        /// </summary>
        public enum LogType
        {
            BY_DISTANCE = 0,
            BY_TIME = 1
        };

        /// <summary>
        /// Get Type.
        /// </summary>
        public LogType Type { get; private set; }

        /// <summary>
        /// Get Interval according to current distance unit if "By distance".
        /// </summary>
        public double Interval
        {
            get
            {
                if (Type == LogType.BY_DISTANCE)
                {
                    if (DistanceUnit == MainForm.DistanceUnit.METER)
                        return _interval;
                    else
                        return _interval / MainForm.FT_TO_M;
                }
                else    // "By time"
                    return _interval;
            }
        }

        /// <summary>
        /// Get/set FirstTimePosition.
        /// </summary>
        public uint FirstTimePosition { get; set; }

        /// <summary>
        /// Get/set StopPeriod.
        /// </summary>
        public uint StopPeriod { get; set; }

        /// <summary>
        /// Get/set DistanceUnit being used.
        /// </summary>
        public MainForm.DistanceUnit DistanceUnit { get; set; }

        /// <summary>
        /// Constructor, specifying DistanceUnit being used and payload.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="logHeaderPayload"></param>
        /// <param name="dataOffset"></param>
        public LogHeader(MainForm.DistanceUnit unit, byte[] logHeaderPayload, int dataOffset)
        {
            // DistanceUnit only affects the getters; the fields are always decoded in metres.
            DistanceUnit = unit;
            RecordCount = BitConverter.ToUInt32(logHeaderPayload, dataOffset);

            /* convert TimeStamp */
            TimeStamp = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(BitConverter.ToUInt64(logHeaderPayload, dataOffset + 4)).ToLocalTime();

            _startDepth = BitConverter.ToInt32(logHeaderPayload, dataOffset + 12) / 100000.0;
            _datum = BitConverter.ToInt32(logHeaderPayload, dataOffset + 16) / 100000.0;
            // Type stays at its default, BY_DISTANCE, for any byte other than 0 or 1, so the
            // interval is then scaled as a distance.
            switch (logHeaderPayload[dataOffset + 20])
            {
                case 0:
                    Type = LogType.BY_DISTANCE;
                    break;
                case 1:
                    Type = LogType.BY_TIME;
                    break;
            }
            // The interval field is shared: a distance in 1e-5 m when logging by distance,
            // otherwise an unscaled time value.
            _interval = BitConverter.ToUInt32(logHeaderPayload, dataOffset + 21);
            if (Type == LogType.BY_DISTANCE)
                _interval = _interval / 100000.0;
            FirstTimePosition = BitConverter.ToUInt32(logHeaderPayload, dataOffset + 25);
            StopPeriod = BitConverter.ToUInt32(logHeaderPayload, dataOffset + 29);
        }
    }
}
