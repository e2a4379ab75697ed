using System;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace sollavex.Tests
{
    /// <summary>
    /// Starts the instrument stand-in with the sample replies, and connects the program to it as a user does.
    /// </summary>
    internal static class Device
    {
        private static Process _instrument;

        public static int Port { get; private set; }

        private static void StartInstrument()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _instrument = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(folder, "Instrument.exe") + "\" \"" + Path.Combine(folder, "replies.txt") + "\" " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            _instrument.OutputDataReceived += (s, e) => { };
            _instrument.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => _instrument.Kill();
        }

        /// <summary>
        /// Starts the program, then Search, pick the device, Connect; returns once the clamp ranges are in.
        /// </summary>
        public static Form1 Connect()
        {
            if (_instrument == null)
            {
                StartInstrument();
            }
            Environment.SetEnvironmentVariable("SOLLAVEX_BT_DEVICES", "DALNELOR 550=127.0.0.1:" + Port);
            var form = Ui.StartProgram();
            var dock = form.ConnectDock;
            Ui.Click(dock, "buttonSearch");
            Ui.Run(() => dock.listBoxDevices.SelectedIndex = 0);
            Ui.Click(dock, "buttonConnect");
            Ui.WaitFor(() => form.ValueDock.toolStripDropDownButton2.DropDownItems.Count == 4);
            WaitIdle(form);
            return form;
        }

        /// <summary>
        /// Waits until every queued command is sent and answered, and the receive side has handed on every record. The
        /// wait window of the last command opens just after its reply may have come, so the check is made twice.
        /// </summary>
        public static void WaitIdle(Form1 form)
        {
            for (var i = 0; i < 2; i++)
            {
                Ui.WaitFor(() => form.TxQue.Count == 0 && form.RxQue.Count == 0 && Ui.Field<bool>(form, "_responce")
                    && !Application.OpenForms.OfType<WaitWindowGui>().Any());
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Closes the program once it is idle; the stand-in serves the next test on a connection of its own.
        /// </summary>
        public static void Close(Form1 form)
        {
            WaitIdle(form);
            Ui.Run(form.Close);
        }
    }
}
