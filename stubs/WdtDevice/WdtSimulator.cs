// ========================================================================================================================
// Stand-in for the WDT depth tracker hardware (the D-50 data logger), simulating it over loopback TCP: the Bluetooth
// stand-in connects here instead of to the device's serial link.
// Usage: mono WdtDevice.exe PORT [--firmware N] [--protocol N] [--speed M_PER_MIN] [--turn DEPTH_M]
//        (defaults: firmware 4, protocol 3, 30 m/min, 10 m)
// Listens on 127.0.0.1:PORT and serves one client at a time; its state lasts while the process runs. The line runs
// from 0 down to the turn depth and back at the given speed, and every reply is built from the simulated state.
// Frames both ways: 0xAA, length (message id + data bytes), message id, data, 0x55. Integers are little-endian.
// ========================================================================================================================
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WdtDevice
{
    /// <summary>
    /// The simulated device: a listener thread that serves the connected client and a tick thread that moves the line,
    /// records the log and sends the periodic data.
    /// </summary>
    public class WdtSimulator
    {
        private const string FIRMWARE_TEXT = "1.0.4";
        /// <summary>Metres per encoder count of the simulated encoder (the factory calibration factor).</summary>
        private const double METRES_PER_COUNT = 0.0005;
        /// <summary>Log capacities in records, as DtSetupForm names them.</summary>
        private const int LOG_DISTANCE_MODE_CAPACITY = 2097152;
        private const int LOG_TIME_MODE_CAPACITY = 4194304;
        private const int MAX_CHUNK_BYTES = 248;
        private const short BATTERY_MV = 3900;
        private const int TEMPERATURE_MILLI_C = 25000;
        private const int TICK_MS = 50;
        private const int PERIODIC_MS = 500;

        private const byte LOG_STOPPED = 0;
        private const byte LOG_RECORDING = 1;

        /// <summary>Guards all state and every write to the client, so frames never interleave.</summary>
        private readonly object sync = new object();
        private readonly TcpListener listener;
        private readonly ushort firmwareVersion;
        private readonly ushort protocolVersion;
        private readonly double speed;
        private readonly long turnCounts;
        private readonly Stopwatch clock = new Stopwatch();
        private volatile bool running;

        // connection
        private TcpClient client;
        private bool authenticated;
        private bool tokenHeld;
        private long nextPeriodicMs;

        // parameters, kept in the layouts they travel in (CommonParameter / ControlParameter.toByteArray)
        private byte[] commonParams;
        private byte[] controlParams;

        // line and encoder
        private long runCounts;         // counts the line has run in all, down and up
        private long encoderCount;      // encoder position: 0 at the top, turnCounts at the turn
        private long zeroCount;         // encoder position at the last depth reset
        private int depth;              // 1e-5 m
        private ushort maxSpeed;        // 0.01 m/min

        // clock
        private bool timeSet;
        private ulong timeSetUtcMs;
        private long timeSetAtMs;

        // log
        private byte logState = LOG_STOPPED;
        private readonly List<byte> records = new List<byte>();
        private int recordCount;
        private byte[] logHeader = new byte[33];
        private long logStartedAtMs;
        private long nextMarkDown;      // distance mode: index of the next mark to cross going down
        private long nextMarkUp;        // distance mode: index of the next mark to cross going up
        private double nextSampleSec;   // time mode: seconds after the start of the next record
        private int downloadPos;

        /// <summary>Current depth in metres.</summary>
        public double CurrentDepth { get { lock (sync) { advance(); return depth / 100000.0; } } }

        /// <summary>Calibration factor set by the common parameters.</summary>
        public double CalibrationFactor { get { lock (sync) { return BitConverter.ToInt32(commonParams, 30) / 1000000000000.0; } } }

        /// <summary>Datum in metres set by the common parameters.</summary>
        public double Datum { get { lock (sync) { return BitConverter.ToInt32(commonParams, 0) / 100000.0; } } }

        /// <summary>Number of records in the log.</summary>
        public int RecordCount { get { lock (sync) { advance(); return recordCount; } } }

        /// <summary><c>true</c> once the date/time has been set.</summary>
        public bool IsTimeSet { get { lock (sync) { return timeSet; } } }

        /// <summary>The date/time last set, in UTC milliseconds since 1970.</summary>
        public ulong LastTimeSetUtcMs { get { lock (sync) { return timeSetUtcMs; } } }

        public WdtSimulator(int port, ushort firmware = 4, ushort protocol = 3, double speedMetresPerMin = 30, double turnDepth = 10)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            firmwareVersion = firmware;
            protocolVersion = protocol;
            speed = speedMetresPerMin;
            turnCounts = (long)Math.Round(turnDepth / METRES_PER_COUNT);

            MemoryStream cm = new MemoryStream();
            BinaryWriter w = new BinaryWriter(cm);
            w.Write(0);                 // datum
            w.Write(500000);            // datum alarm distance 5 m
            w.Write((byte)0);           // distance mode
            w.Write(100000u);           // log distance interval 1 m
            w.Write(10000);             // distance warning 0.1 m
            w.Write(10u);               // log time interval s
            w.Write(10u);               // log time position s
            w.Write(0u);                // timer stop period s
            w.Write((byte)0);           // encoder direction normal
            w.Write(500000000);         // calibration factor 0.0005 (x 1e12)
            commonParams = cm.ToArray();

            MemoryStream ct = new MemoryStream();
            w = new BinaryWriter(ct);
            w.Write(500000000);         // factory calibration factor 0.0005
            w.Write(Encoding.ASCII.GetBytes("1111"));
            w.Write(Encoding.ASCII.GetBytes("2222"));
            w.Write(Encoding.ASCII.GetBytes("WDTSIM01"));
            w.Write((byte)0);           // evaluation mode off
            w.Write(0u);                // evaluation distance m
            w.Write(600u);              // auto power off idle time s
            w.Write(1800u);             // auto power off client idle time s
            controlParams = ct.ToArray();
        }

        /// <summary>Starts listening and simulating on background threads.</summary>
        public void Start()
        {
            clock.Start();
            updateDepth();
            running = true;
            listener.Start();
            Thread accept = new Thread(acceptClients);
            accept.IsBackground = true;
            accept.Start();
            Thread ticker = new Thread(tick);
            ticker.IsBackground = true;
            ticker.Start();
        }

        /// <summary>Stops listening and drops the connected client.</summary>
        public void Stop()
        {
            running = false;
            listener.Stop();
            lock (sync)
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            ushort firmware = 4;
            ushort protocol = 3;
            double speedArg = 30;
            double turn = 10;
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--firmware": firmware = ushort.Parse(args[i + 1]); break;
                    case "--protocol": protocol = ushort.Parse(args[i + 1]); break;
                    case "--speed": speedArg = double.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--turn": turn = double.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                }
            }

            new WdtSimulator(port, firmware, protocol, speedArg, turn).Start();
            Console.WriteLine("WDT device stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        // ================================================================================================================
        // connection

        private void acceptClients()
        {
            while (running)
            {
                TcpClient tcp;
                try
                {
                    tcp = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;     // Stop() closed the listener
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                serveClient(tcp);
            }
        }

        private void serveClient(TcpClient tcp)
        {
            Stream stream = tcp.GetStream();
            lock (sync)
            {
                client = tcp;
                authenticated = false;
                BinaryWriter w = message(0x0C);
                w.Write((ushort)0);
                w.Write(protocolVersion);
                w.Write(firmwareVersion);
                send(w);
            }

            try
            {
                byte[] payload;
                while ((payload = readFrame(stream)) != null)
                {
                    lock (sync)
                    {
                        handleCommand(payload);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }

            lock (sync)
            {
                client = null;
                authenticated = false;
                tokenHeld = false;
            }
            tcp.Close();
        }

        /// <summary>Reads one frame and returns its payload (message id first), or null at the end of the stream.</summary>
        private static byte[] readFrame(Stream stream)
        {
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return null;
                if (b != 0xAA)
                    continue;
                int length = stream.ReadByte();
                if (length < 0)
                    return null;
                byte[] payload = new byte[length];
                for (int n = 0; n < length; )
                {
                    int read = stream.Read(payload, n, length - n);
                    if (read == 0)
                        return null;
                    n += read;
                }
                int trailer = stream.ReadByte();
                if (trailer < 0)
                    return null;
                if (trailer == 0x55 && length > 0)
                    return payload;
            }
        }

        /// <summary>Starts a message with its id; the caller writes the data and hands it to <c>send</c>.</summary>
        private static BinaryWriter message(byte id)
        {
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            w.Write(id);
            return w;
        }

        private void send(BinaryWriter w)
        {
            if (client == null)
                return;
            byte[] payload = ((MemoryStream)w.BaseStream).ToArray();
            byte[] frame = new byte[payload.Length + 3];
            frame[0] = 0xAA;
            frame[1] = (byte)payload.Length;
            Array.Copy(payload, 0, frame, 2, payload.Length);
            frame[frame.Length - 1] = 0x55;
            try
            {
                client.GetStream().Write(frame, 0, frame.Length);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        // ================================================================================================================
        // commands

        private void handleCommand(byte[] payload)
        {
            advance();
            // Nothing but the auth response is taken before the client has answered the auth request.
            if (!authenticated && payload[0] != 0x9C)
                return;

            BinaryWriter w;
            switch (payload[0])
            {
                case 0x9C:      // auth response
                    authenticated = true;
                    w = message(0x07);
                    w.Write(Encoding.ASCII.GetBytes(FIRMWARE_TEXT));
                    w.Write(commonParams);
                    send(w);
                    nextPeriodicMs = 0;
                    break;

                case 0x80:      // token request
                    tokenHeld = true;
                    w = message(0x02);
                    w.Write(controlParams);
                    w.Write(logState);
                    w.Write((uint)recordCount);
                    send(w);
                    break;

                case 0x81:      // token release
                    tokenHeld = false;
                    send(message(0x05));
                    break;

                case 0x83:      // current depth
                    w = message(0x06);
                    w.Write(depth);
                    w.Write(deviceTimeMs());
                    send(w);
                    break;

                case 0x84:      // set date/time
                    timeSet = true;
                    timeSetUtcMs = BitConverter.ToUInt64(payload, 1);
                    timeSetAtMs = clock.ElapsedMilliseconds;
                    break;

                case 0x85:      // set common parameters
                    Array.Copy(payload, 1, commonParams, 0, commonParams.Length);
                    updateDepth();
                    break;

                case 0x86:      // set control parameters
                    Array.Copy(payload, 1, controlParams, 0, controlParams.Length);
                    break;

                case 0x87:      // system parameters
                    w = message(0x0B);
                    w.Write(TEMPERATURE_MILLI_C);   // lowest temperature seen
                    w.Write(TEMPERATURE_MILLI_C);   // highest temperature seen
                    w.Write((uint)(clock.ElapsedMilliseconds / 1000));
                    w.Write(1u);                    // power-on count
                    w.Write(0u);                    // auto power off count
                    w.Write(0u);                    // longest time on
                    w.Write(maxSpeed);
                    w.Write(0u);                    // battery low power off count
                    w.Write(0u);                    // charging failed count
                    w.Write(0u);                    // battery protection deactivated count
                    send(w);
                    break;

                case 0x91:      // reset depth
                    zeroCount = encoderCount;
                    updateDepth();
                    break;

                case 0x94:      // log start
                    startLog();
                    break;

                case 0x97:      // log stop
                    logState = LOG_STOPPED;
                    sendLogStatus(false);
                    break;

                case 0x98:      // log download request
                    Array.Copy(BitConverter.GetBytes((uint)recordCount), 0, logHeader, 0, 4);
                    downloadPos = 0;
                    w = message(0x09);
                    w.Write(logHeader);
                    send(w);
                    break;

                case 0x99:      // next chunk
                    int n = Math.Min(MAX_CHUNK_BYTES, records.Count - downloadPos);
                    w = message(0x0A);
                    w.Write((byte)(downloadPos + n >= records.Count ? 1 : 0));
                    w.Write((byte)n);
                    w.Write(records.GetRange(downloadPos, n).ToArray());
                    downloadPos += n;
                    send(w);
                    break;

                case 0x9A:      // cancel download
                    downloadPos = 0;
                    break;

                case 0x9B:      // clear log
                    records.Clear();
                    recordCount = 0;
                    sendLogStatus(false);
                    break;
            }
        }

        private void startLog()
        {
            records.Clear();
            recordCount = 0;
            logStartedAtMs = clock.ElapsedMilliseconds;
            byte type = commonParams[8];
            uint distanceInterval = BitConverter.ToUInt32(commonParams, 9);

            BinaryWriter w = new BinaryWriter(new MemoryStream());
            w.Write(0u);                                        // record count, filled in at download
            w.Write(deviceTimeMs());
            w.Write(depth);
            w.Write(BitConverter.ToInt32(commonParams, 0));     // datum
            w.Write(type);
            w.Write(type == 0 ? distanceInterval : BitConverter.ToUInt32(commonParams, 17));
            w.Write(BitConverter.ToUInt32(commonParams, 21));   // logging position
            w.Write(BitConverter.ToUInt32(commonParams, 25));   // stop period
            logHeader = ((MemoryStream)w.BaseStream).ToArray();

            nextMarkDown = (long)Math.Floor((double)depth / distanceInterval) + 1;
            nextMarkUp = (long)Math.Ceiling((double)depth / distanceInterval) - 1;
            nextSampleSec = BitConverter.ToUInt32(commonParams, 21);
            logState = LOG_RECORDING;
            sendLogStatus(false);
        }

        private void sendLogStatus(bool memoryFull)
        {
            if (!authenticated)
                return;
            BinaryWriter w = message(0x08);
            w.Write(logState);
            w.Write((byte)(memoryFull ? 1 : 0));
            w.Write((uint)recordCount);
            send(w);
        }

        // ================================================================================================================
        // simulation

        private void tick()
        {
            while (running)
            {
                lock (sync)
                {
                    advance();
                    if (authenticated && clock.ElapsedMilliseconds >= nextPeriodicMs)
                    {
                        sendPeriodic();
                        nextPeriodicMs = clock.ElapsedMilliseconds + PERIODIC_MS;
                    }
                }
                Thread.Sleep(TICK_MS);
            }
        }

        private void sendPeriodic()
        {
            byte status = 0;
            if (!tokenHeld)
                status |= 0x01;
            if (timeSet)
                status |= 0x02;
            if (logState == LOG_RECORDING)
                status |= 0x04;
            if (controlParams[20] != 0 && totalMetres() >= BitConverter.ToUInt32(controlParams, 21))
                status |= 0x80;

            BinaryWriter w = message(0x01);
            w.Write(status);
            w.Write(depth);
            w.Write(lineSpeed());
            w.Write(BATTERY_MV);
            w.Write((ushort)(logState == LOG_RECORDING ? (clock.ElapsedMilliseconds - logStartedAtMs) / 1000 : 0));
            w.Write(TEMPERATURE_MILLI_C);
            w.Write(totalMetres());
            send(w);
        }

        /// <summary>
        /// Brings the line up to the current time, one leg (top to turn or back) at a time so that the log sees every
        /// mark the line crosses, and records the log.
        /// </summary>
        private void advance()
        {
            long target = (long)(speed / 60000.0 * clock.ElapsedMilliseconds / METRES_PER_COUNT);
            int countBefore = recordCount;
            bool full = false;
            while (runCounts < target)
            {
                runCounts = Math.Min(target, (runCounts / turnCounts + 1) * turnCounts);
                long leg = runCounts % (2 * turnCounts);
                encoderCount = leg <= turnCounts ? leg : 2 * turnCounts - leg;
                updateDepth();
                maxSpeed = Math.Max(maxSpeed, (ushort)Math.Abs(lineSpeed()));
                if (logState == LOG_RECORDING && logHeader[20] == 0)
                    full = logByDistance();
            }
            if (logState == LOG_RECORDING && logHeader[20] == 1)
                full = logByTime();

            if (full)
            {
                logState = LOG_STOPPED;
                sendLogStatus(true);
            }
            else if (recordCount != countBefore)
            {
                sendLogStatus(false);
            }
        }

        /// <summary>Adds a record for each mark of the interval the depth has passed; returns true when the log is full.</summary>
        private bool logByDistance()
        {
            long interval = BitConverter.ToUInt32(logHeader, 21);
            while (depth > nextMarkDown * interval && recordCount < LOG_DISTANCE_MODE_CAPACITY)
            {
                addRecord(BitConverter.GetBytes(deviceTimeMs()));
                nextMarkUp = nextMarkDown;
                nextMarkDown++;
            }
            while (depth < nextMarkUp * interval && recordCount < LOG_DISTANCE_MODE_CAPACITY)
            {
                addRecord(BitConverter.GetBytes(deviceTimeMs() | (1UL << 63)));
                nextMarkDown = nextMarkUp;
                nextMarkUp--;
            }
            return recordCount >= LOG_DISTANCE_MODE_CAPACITY;
        }

        /// <summary>Adds the depth at each logging moment that has come; returns true when the log is full.</summary>
        private bool logByTime()
        {
            double seconds = (clock.ElapsedMilliseconds - logStartedAtMs) / 1000.0;
            while (seconds >= nextSampleSec && recordCount < LOG_TIME_MODE_CAPACITY)
            {
                addRecord(BitConverter.GetBytes(depth));
                nextSampleSec += BitConverter.ToUInt32(logHeader, 21);
            }
            return recordCount >= LOG_TIME_MODE_CAPACITY;
        }

        private void addRecord(byte[] record)
        {
            records.AddRange(record);
            recordCount++;
        }

        /// <summary>depth = datum + counts x calibration factor, the counts negated when the encoder direction is flipped.</summary>
        private void updateDepth()
        {
            long counts = encoderCount - zeroCount;
            if (commonParams[29] != 0)
                counts = -counts;
            double calFactor = BitConverter.ToInt32(commonParams, 30) / 1000000000000.0;
            depth = BitConverter.ToInt32(commonParams, 0) + (int)Math.Round(counts * calFactor * 100000);
        }

        /// <summary>Speed of the depth in 0.01 m/min, positive while the depth increases.</summary>
        private short lineSpeed()
        {
            bool down = runCounts % (2 * turnCounts) < turnCounts;
            double calFactor = BitConverter.ToInt32(commonParams, 30) / 1000000000000.0;
            double metresPerMin = speed * calFactor / METRES_PER_COUNT;
            if (down == (commonParams[29] != 0))
                metresPerMin = -metresPerMin;
            return (short)Math.Round(metresPerMin * 100);
        }

        private uint totalMetres()
        {
            return (uint)(runCounts * METRES_PER_COUNT);
        }

        /// <summary>The device clock in UTC ms: the time last set plus the time since, or the PC's clock before it is set.</summary>
        private ulong deviceTimeMs()
        {
            if (timeSet)
                return timeSetUtcMs + (ulong)(clock.ElapsedMilliseconds - timeSetAtMs);
            return (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}
