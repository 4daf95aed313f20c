// ========================================================================================================================
// Stand-in for the 32feet.NET library (InTheHand.Net.Personal), which no package registry here serves.
// It holds only the members BluetoothComms calls. The "Bluetooth" devices are the entries of the
// BLUETOOTH_DEVICES environment variable, "Name=host:port" separated by ';' (e.g. WDT-SIM=127.0.0.1:5050);
// connecting to one opens a TCP connection to its endpoint. Unset means no Bluetooth adapter.
// ========================================================================================================================
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace InTheHand.Net
{
    /// <summary>Address of a device; here the TCP endpoint its entry names.</summary>
    public class BluetoothAddress
    {
        internal string Host { get; private set; }
        internal int Port { get; private set; }

        internal BluetoothAddress(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public enum RadioMode
    {
        PowerOff,
        Connectable,
        Discoverable
    }

    public class BluetoothRadio
    {
        /// <summary>The local adapter: present only when BLUETOOTH_DEVICES is set.</summary>
        public static BluetoothRadio PrimaryRadio
        {
            get { return Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES") == null ? null : new BluetoothRadio(); }
        }

        public RadioMode Mode { get { return RadioMode.Connectable; } }
    }

    public static class BluetoothSecurity
    {
        internal static readonly HashSet<string> paired = new HashSet<string>();

        /// <summary>Pairs with the device at the address; any PIN is accepted.</summary>
        public static bool PairRequest(InTheHand.Net.BluetoothAddress device, string pin)
        {
            lock (paired)
            {
                paired.Add(device.ToString());
            }
            return true;
        }
    }
}

namespace InTheHand.Net.Sockets
{
    using InTheHand.Net.Bluetooth;

    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; private set; }
        public BluetoothAddress DeviceAddress { get; private set; }

        public bool Authenticated
        {
            get
            {
                lock (BluetoothSecurity.paired)
                {
                    return BluetoothSecurity.paired.Contains(DeviceAddress.ToString());
                }
            }
        }

        internal BluetoothDeviceInfo(string name, BluetoothAddress address)
        {
            DeviceName = name;
            DeviceAddress = address;
        }

        public override string ToString()
        {
            return DeviceName;
        }

        /// <summary>Reads the BLUETOOTH_DEVICES entries.</summary>
        internal static List<BluetoothDeviceInfo> fromEnvironment()
        {
            List<BluetoothDeviceInfo> devices = new List<BluetoothDeviceInfo>();
            string list = Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES") ?? "";
            foreach (string entry in list.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameAndEndpoint = entry.Split('=');
                int colon = nameAndEndpoint[1].LastIndexOf(':');
                devices.Add(new BluetoothDeviceInfo(nameAndEndpoint[0].Trim(),
                    new BluetoothAddress(nameAndEndpoint[1].Substring(0, colon).Trim(), int.Parse(nameAndEndpoint[1].Substring(colon + 1)))));
            }
            return devices;
        }
    }

    public class BluetoothClient : IDisposable
    {
        private TcpClient tcpClient = new TcpClient();

        /// <summary>Connects to the device's endpoint; a refused connection throws SocketException.</summary>
        public void Connect(BluetoothAddress address, Guid service)
        {
            tcpClient.Connect(address.Host, address.Port);
        }

        public Stream GetStream()
        {
            return tcpClient.GetStream();
        }

        public void Dispose()
        {
            tcpClient.Close();
        }
    }
}
