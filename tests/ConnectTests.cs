using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace sollavex.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void ConnectingEnablesTheButtonsChecksTheIdentityAndListsTheClampRanges()
        {
            var form = Device.Connect();
            Ui.Run(() =>
            {
                // A successful connect hides the connect dock. The clamp ranges arrive as text
                // items tagged with their index, 0 to 3 for the four ranges in the sample replies.
                Assert.Equal(DockState.Hidden, form.ConnectDock.DockState);
                Assert.True(Ui.Field<ToolStripButton>(form, "toolStripButtonInrush").Enabled);
                Assert.Equal("DALNELOR", form.DevBrand);
                var ranges = form.ValueDock.toolStripDropDownButton2.DropDownItems.Cast<ToolStripItem>().ToList();
                Assert.Equal(new[] { "5A", "50A", "500A", "1000A" }, ranges.Select(i => i.Text));
                Assert.Equal(new object[] { 0, 1, 2, 3 }, ranges.Select(i => i.Tag));
                var sent = form.DebugDock.listBox1.Items.Cast<string>().ToList();
                // The debug list logs each sent command with an hh:mm:ss:fff stamp and a '>'. The
                // identity query is sent first and the range list query second.
                Assert.Matches(@"^\d\d:\d\d:\d\d:\d\d\d > \*IDN\?", sent[0]);
                Assert.Contains("SENSe:CURRent:CT:RANGe:LIST?", sent[1]);
                // The dock is shown again so its button can be checked; while connected, the
                // button reads Disconnect.
                form.ConnectDock.Show();
                Assert.Equal("Disconnect", form.ConnectDock.buttonConnect.Text);
            });

            // Disconnect ends both workers and the link.
            Ui.Post(form.ConnectDock.buttonConnect.PerformClick);
            Ui.WaitFor(() => form.ConnectDock.buttonConnect.Text == "Connect"
                && !Ui.Field<System.ComponentModel.BackgroundWorker>(form, "PacketReceiveWorker").IsBusy);
            Ui.Run(form.Close);
        }

        [Fact]
        public void DisconnectEndsTheWaitForACommandTheDeviceNeverAnswers()
        {
            // Port 0 lets the system pick a free port. The listener accepts the link, but the test
            // never writes to it, so no command is answered.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            System.Environment.SetEnvironmentVariable("SOLLAVEX_BT_DEVICES", "Mute=127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            var form = Ui.StartProgram();
            var dock = form.ConnectDock;
            Ui.Click(dock, "buttonSearch");
            Ui.Run(() => dock.listBoxDevices.SelectedIndex = 0);
            Ui.Click(dock, "buttonConnect");
            var device = listener.AcceptTcpClient();
            // The identity query is never answered: the user closes its wait window with the button it shows after a
            // while, then disconnects.
            Ui.WaitFor(() => Application.OpenForms.OfType<WaitWindowGui>().Any(w => Ui.Field<Button>(w, "button1").Visible));
            var wait = Ui.Get(() => Application.OpenForms.OfType<WaitWindowGui>().Single());
            Ui.Click(wait, "button1");
            // Its modal loop has ended once the window is disposed.
            Ui.WaitFor(() => wait.IsDisposed);
            // The connect dock is hidden while connected, so the toolbar button brings it back
            // before the Disconnect click.
            Ui.Click(form, "toolStripConnect");
            Ui.Post(dock.buttonConnect.PerformClick);
            // Disconnect is complete when the button reads Connect again and the transmit worker
            // has stopped.
            Ui.WaitFor(() => dock.buttonConnect.Text == "Connect" && !Ui.Field<BackgroundWorker>(form, "PacketTransmitWorker").IsBusy);
            device.Close();
            listener.Stop();
            Ui.Run(form.Close);
        }

        [Fact]
        public void ADeviceThatDoesNotAnswerFailsAfterThreeTries()
        {
            var form = Ui.StartProgram();
            // Nothing normally listens on loopback port 1, so each connection try is refused. The
            // variable is set after the program starts but before Scan, which picks it up.
            System.Environment.SetEnvironmentVariable("SOLLAVEX_BT_DEVICES", "Nobody=127.0.0.1:1");
            var device = form.BtManager.Scan().Single();
            // ConnetDevice runs on the UI thread through Ui.Get and returns false once it gives
            // up. The inrush button must then stay disabled.
            Assert.False(Ui.Get(() => form.ConnetDevice(device)));
            Ui.Run(() =>
            {
                Assert.False(Ui.Field<ToolStripButton>(form, "toolStripButtonInrush").Enabled);
                form.Close();
            });
        }

        [Fact]
        public void AnOldInstrumentVersionClosesTheProgram()
        {
            var form = Device.Start("old-version-replies.txt");
            Ui.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"));
            // The message can be answered once the transfers shown over it are done; its identity record is still held.
            Device.WaitIdle(form, false);
            Assert.Equal("The firmware of the device is too old to be used with this program. Please update the firmware of the device.",
                Ui.CloseMessageBox());
            // Answering the message ends the program, which disposes the form.
            Ui.WaitFor(() => form.IsDisposed);
        }

        [Fact]
        public void VersionCheckKeepsTheDeviceBrand()
        {
            var form = Ui.StartProgram();
            // VersionVerify is private, so it is called by reflection with a six-field identity
            // reply. The brand is read from the reply's first field.
            Ui.Call(form, "VersionVerify", "ZENVOVAN,550,1,1.20,1.00,ZENVOVAN");
            Assert.Equal("ZENVOVAN", form.DevBrand);
            Ui.Run(form.Close);
        }
    }
}
