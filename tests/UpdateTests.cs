using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Answers the update URL on this machine: the test points the web proxy at a local listener that serves the
        /// update file, and returns the path that was asked for.
        /// </summary>
        private static string StartWithUpdateFile(string version, bool offered)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string asked = null;
            var server = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var request = new StreamReader(stream);
                    asked = request.ReadLine();
                    while (request.ReadLine() != "")
                    {
                    }
                    var body = "<?xml version=\"1.0\"?><item><version>" + version + "</version><url>http://127.0.0.1/download</url></item>";
                    var reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\n\r\n" + body);
                    stream.Write(reply, 0, reply.Length);
                }
            });
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                var form = Ui.StartProgram();
                Assert.True(server.Join(20000));
                if (offered)
                {
                    Ui.WaitFor(Offered);
                }
                else
                {
                    Thread.Sleep(2000);
                    Assert.False(Ui.Get(Offered));
                }
                Ui.Run(() =>
                {
                    foreach (var open in Application.OpenForms.OfType<Form>().Where(f => f.Text == "Update Available").ToList())
                    {
                        open.Close();
                    }
                    form.Close();
                });
            }
            finally
            {
                listener.Stop();
                WebRequest.DefaultWebProxy = null;
            }
            return asked;
        }

        private static bool Offered()
        {
            return Application.OpenForms.OfType<Form>().Any(f => f.Text == "Update Available");
        }

        [Fact]
        public void NewerVersionIsOfferedAndAnOlderOneIsNot()
        {
            Assert.Equal("GET http://updates.example/app/analyzer/update_info.xml HTTP/1.1",
                StartWithUpdateFile("99.0.0.0", true));
            StartWithUpdateFile("0.9.0.0", false);
        }
    }
}
