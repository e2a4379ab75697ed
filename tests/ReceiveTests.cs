using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    /// <summary>
    /// Form1's receive side: how the stream is cut into records and reply ends, and where each record type goes.
    /// </summary>
    public class ReceiveTests
    {
        [Fact]
        public void RepliesAreSplitIntoRecordsAndDispatchedByType()
        {
            var form = Ui.StartProgram();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            var device = listener.AcceptTcpClient().GetStream();
            form.GetType().GetField("_bluetoothStream", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(form, client.GetStream());
            Ui.Field<BackgroundWorker>(form, "PacketReceiveWorker").RunWorkerAsync();

            // One reply, cut in the middle of a record, then the end of the reply in a read of its own.
            Send(device, "\"L\",0,\"/log/251201/093000/LOG_A\",\"\r\",\"L\",1,\"/log/2512");
            Thread.Sleep(200);
            Send(device, "02/140000/LOG_B\"");
            Thread.Sleep(200);
            Send(device, "\r\n");
            Ui.WaitFor(() => Ui.Field<BindingList<Trend>>(form.TrendListDock, "_trends").Count == 2);
            Assert.Equal(new[] { "/log/251201/093000/LOG_A", "/log/251202/140000/LOG_B" },
                Ui.Field<BindingList<Trend>>(form.TrendListDock, "_trends").Select(t => t.Path));
            Assert.True(Ui.Field<bool>(form, "_responce"));

            // A clamp range list goes to the value dock's menu; a D record is read only while logging is on.
            Send(device, "\"CT_RANGE\",\"5A\",\"50A\"\r\n\"D\",\"2025-12-01 09:30:00:000\"" + new string(',', 32) + "\r\n");
            Ui.WaitFor(() => form.ValueDock.toolStripDropDownButton2.DropDownItems.Count == 2 && form.RxQue.Count == 0);
            Assert.Empty(form.ValueDock.Values);

            // A read that holds the end of a reply and whole records after it loses none of them.
            Send(device, "\r\n\"CT_RANGE\",\"600A\"\r\n");
            Ui.WaitFor(() => form.ValueDock.toolStripDropDownButton2.DropDownItems.Count == 3);
            // Trend records with no trend dock waiting for them are passed over, and the records after them still read.
            Send(device, "\"T\",-1,\"CNT\",1\r\n\"CT_RANGE\",\"700A\"\r\n");
            Ui.WaitFor(() => form.ValueDock.toolStripDropDownButton2.DropDownItems.Count == 4);

            // A long stream of records, read while earlier ones are handed on, keeps every one of them.
            for (var i = 0; i < 100; i++)
            {
                Send(device, string.Concat(Enumerable.Repeat("\"D\",0,\"\r\",", 500)) + "\"L\",2,\"/log/251203/100000/LOG_C\"\r\n");
            }
            Ui.WaitFor(() => Ui.Field<BindingList<Trend>>(form.TrendListDock, "_trends").Count == 102);

            client.Close();
            listener.Stop();
            Ui.Run(form.Close);
        }

        private static void Send(NetworkStream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
