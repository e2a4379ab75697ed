using System;
using System.Windows.Forms;
using InTheHand.Net.Sockets;
using sollavex.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace sollavex
{
    /// <summary>
    /// The left dock: searches for devices and connects to or disconnects from the one picked.
    /// </summary>
    public class ConnectDock : DockContent
    {
        public ListBox listBoxDevices;
        public Button buttonSearch;
        public Button buttonConnect;
        private bool _connected;

        public ConnectDock()
        {
            listBoxDevices = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            buttonSearch = new Button { Text = "Search", Dock = DockStyle.Top, Height = 30 };
            buttonConnect = new Button { Text = Resources.ConnectDock_buttonConnect_Click_Connect, Dock = DockStyle.Bottom, Height = 30 };
            buttonSearch.Click += buttonSearch_Click;
            buttonConnect.Click += buttonConnect_Click;
            Controls.Add(listBoxDevices);
            Controls.Add(buttonSearch);
            Controls.Add(buttonConnect);
            Text = "Connect";
            Width = 220;
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            listBoxDevices.Items.Clear();
            listBoxDevices.Items.AddRange(Program.main.BtManager.Scan());
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (_connected)
            {
                Program.main.DisconnetDevice();
                _connected = false;
                buttonConnect.Text = Resources.ConnectDock_buttonConnect_Click_Connect;
                return;
            }

            var device = listBoxDevices.SelectedItem as BluetoothDeviceInfo;
            if (device == null)
            {
                return;
            }

            if (Program.main.ConnetDevice(device))
            {
                _connected = true;
                buttonConnect.Text = Resources.ConnectDock_buttonConnect_Click_Disconnect;
                // The identity reply is checked by Form1.VersionVerify, and the clamp ranges fill the value dock's menu.
                Program.main.TxQue.Add(new Packet { Str = "*IDN?\r\n" });
                Program.main.ValueDock.GetClampRange();
            }
            else
            {
                MessageBox.Show(Resources.ConnectDock_buttonConnect_Click_Connect_to_device_failed_);
            }
        }
    }
}
