using System;
using System.Net.Sockets;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

namespace sollavex
{
    /// <summary>
    /// The Bluetooth link to the instrument: the local radio, the devices found by the last scan and the serial-port
    /// connection.
    /// </summary>
    public class BtManager
    {
        private BluetoothClient _client;

        public BtManager()
        {
            var radio = BluetoothRadio.PrimaryRadio;
            // Without a radio Mac stays null, and Form1 closes.
            if (radio != null)
            {
                Mac = radio.LocalAddress.ToString();
            }
        }

        public string Mac { get; private set; }

        public BluetoothDeviceInfo[] Devices { get; private set; }

        public BluetoothDeviceInfo[] Scan()
        {
            Devices = new BluetoothClient().DiscoverDevices();
            return Devices;
        }

        /// <summary>
        /// Opens the serial-port service of the device. False when it fails; the stream is then null.
        /// </summary>
        public bool Connect(BluetoothDeviceInfo device, out NetworkStream stream)
        {
            stream = null;
            try
            {
                _client = new BluetoothClient();
                _client.Connect(device.DeviceAddress, BluetoothService.SerialPort);
                stream = _client.GetStream();
                return true;
            }
            catch (SocketException ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public void Disconnect()
        {
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }
    }
}
