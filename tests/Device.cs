using System;
using System.Collections.Generic;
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
    /// Starts an instrument stand-in for each replies file, and connects the program to it as a user does.
    /// </summary>
    internal static class Device
    {
        private static readonly Dictionary<string, int> Ports = new Dictionary<string, int>();

        private static int StartInstrument(string replies)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var instrument = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(folder, "Instrument.exe") + "\" \"" + Path.Combine(folder, replies) + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            instrument.OutputDataReceived += (s, e) => { };
            instrument.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => instrument.Kill();
            return port;
        }

        /// <summary>
        /// Starts the program, then Search, pick the instrument that answers from the replies file, Connect.
        /// </summary>
        public static Form1 Start(string replies)
        {
            if (!Ports.ContainsKey(replies))
            {
                Ports[replies] = StartInstrument(replies);
            }
            Environment.SetEnvironmentVariable("SOLLAVEX_BT_DEVICES", "DALNELOR 550=127.0.0.1:" + Ports[replies]);
            var form = Ui.StartProgram();
            var dock = form.ConnectDock;
            Ui.Click(dock, "buttonSearch");
            Ui.Run(() => dock.listBoxDevices.SelectedIndex = 0);
            Ui.Click(dock, "buttonConnect");
            return form;
        }

        /// <summary>
        /// Connects to the instrument with the sample replies; returns once the clamp ranges are in.
        /// </summary>
        public static Form1 Connect()
        {
            var form = Start("replies.txt");
            Ui.WaitFor(() => form.ValueDock.toolStripDropDownButton2.DropDownItems.Count == 4);
            WaitIdle(form);
            return form;
        }

        /// <summary>
        /// Waits until every queued command is sent and answered, and, with handedOn, the receive side has handed on
        /// every record (without it, a record may still be held, as by a message box its handling shows). The wait
        /// window of the last command opens just after its reply may have come, so the check is made twice.
        /// </summary>
        public static void WaitIdle(Form1 form, bool handedOn = true)
        {
            for (var i = 0; i < 2; i++)
            {
                Ui.WaitFor(() => form.TxQue.Count == 0 && (!handedOn || form.RxQue.Count == 0)
                    && Ui.Field<bool>(form, "_responce") && !Application.OpenForms.OfType<WaitWindowGui>().Any());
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
