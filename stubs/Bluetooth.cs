// Small working replacement for the parts of 32feet.NET (InTheHand.Net) that BtManager calls; no registry here serves
// 32feet.NET, and this machine has no Bluetooth. The radio is always present. Discovery lists the devices named by the
// environment variable SOLLAVEX_BT_DEVICES, "name=host:port" pairs joined by ';' (a loopback address, such as the
// instrument stand-in's). Connecting to a device opens a TCP connection to that address, whose NetworkStream the
// program reads and writes as it would the Bluetooth serial stream.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace InTheHand.Net
{
    public class BluetoothAddress
    {
        internal BluetoothAddress(string host, int port)
        {
            Host = host;
            Port = port;
        }

        internal string Host { get; private set; }

        internal int Port { get; private set; }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public class BluetoothRadio
    {
        public static BluetoothRadio PrimaryRadio
        {
            get { return new BluetoothRadio(); }
        }

        public BluetoothAddress LocalAddress
        {
            get { return new BluetoothAddress("127.0.0.1", 0); }
        }
    }
}

// Form1.cs imports these two namespaces; nothing in them is used.
namespace InTheHand.Net.Bluetooth.AttributeIds
{
    internal static class AttributeIdsNamespace
    {
    }
}

namespace InTheHand.Net.Bluetooth.Widcomm
{
    internal static class WidcommNamespace
    {
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        internal BluetoothDeviceInfo(string name, BluetoothAddress address)
        {
            DeviceName = name;
            DeviceAddress = address;
        }

        public string DeviceName { get; private set; }

        public BluetoothAddress DeviceAddress { get; private set; }

        public override string ToString()
        {
            return DeviceName;
        }
    }

    public class BluetoothClient
    {
        private TcpClient _tcp;

        public BluetoothDeviceInfo[] DiscoverDevices()
        {
            var devices = new List<BluetoothDeviceInfo>();
            var setting = Environment.GetEnvironmentVariable("SOLLAVEX_BT_DEVICES") ?? "";
            foreach (var pair in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var nameAndAddress = pair.Split('=');
                var hostAndPort = nameAndAddress[1].Split(':');
                devices.Add(new BluetoothDeviceInfo(nameAndAddress[0].Trim(),
                    new BluetoothAddress(hostAndPort[0].Trim(), int.Parse(hostAndPort[1]))));
            }
            return devices.ToArray();
        }

        public void Connect(BluetoothAddress address, Guid service)
        {
            _tcp = new TcpClient(address.Host, address.Port);
        }

        public NetworkStream GetStream()
        {
            return _tcp.GetStream();
        }

        public void Close()
        {
            if (_tcp != null)
            {
                // Ends a read that another thread is blocked in, as the end of the radio link does.
                if (_tcp.Connected)
                {
                    _tcp.Client.Shutdown(SocketShutdown.Both);
                }
                _tcp.Close();
                _tcp = null;
            }
        }
    }
}
