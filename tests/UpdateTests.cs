/*
 * Checks the update check that runs when the program starts. `StartWithUpdateFile` points the
 * process-wide web proxy at a one-shot loopback server thread. That thread accepts a CONNECT,
 * completes TLS with a test certificate, reads the GET and replies with an XML item carrying the
 * given version. The test starts the program and waits for an "Update Available" window, or
 * confirms that none appears. It then closes every window and resets the proxy and the certificate
 * callback in `finally`. The string it returns joins the CONNECT line and the GET line.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Answers the update URL on this machine: the test points the web proxy at a local listener that opens the
        /// tunnel, answers TLS with a test certificate for the update host, serves the update file, and returns the
        /// requests that were made.
        /// </summary>
        private static string StartWithUpdateFile(string version, bool offered)
        {
            // Port 0 lets the system pick a free port, which is read back for the proxy.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The server thread writes `asked`, and the successful `Join` below makes that write
            // visible before it is returned.
            string asked = null;
            var folder = Path.GetDirectoryName(typeof(UpdateTests).Assembly.Location);
            // The certificate file sits beside the test assembly and is opened with an empty
            // password.
            var certificate = new X509Certificate2(Path.Combine(folder, "updates.example.pfx"), "");
            var server = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var request = new StreamReader(stream);
                    asked = request.ReadLine();
                    // Header lines are read and dropped until the blank line that ends them.
                    while (request.ReadLine() != "")
                    {
                    }
                    // A request that is not a CONNECT is answered with nothing, and `asked` keeps
                    // only its first line.
                    if (!asked.StartsWith("CONNECT "))
                    {
                        return;
                    }
                    // The tunnel is confirmed before the TLS handshake, so the client starts TLS
                    // inside it.
                    var established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    stream.Write(established, 0, established.Length);
                    using (var tls = new SslStream(stream))
                    {
                        tls.AuthenticateAsServer(certificate);
                        request = new StreamReader(tls);
                        // The GET line is appended to the CONNECT line, which gives the combined
                        // string the test compares.
                        asked += " " + request.ReadLine();
                        while (request.ReadLine() != "")
                        {
                        }
                        var body = "<?xml version=\"1.0\"?><item><version>" + version + "</version><url>http://127.0.0.1/download</url></item>";
                        // The body is ASCII, so its `Length` equals its byte count in
                        // Content-Length.
                        var reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\n\r\n" + body);
                        tls.Write(reply, 0, reply.Length);
                    }
                }
            });
            server.Start();
            // `DefaultWebProxy` is static, so every web request in the process goes through the
            // listener until `finally` clears it.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            // Only the test certificate is taken for the update host.
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => cert.GetCertHashString() == certificate.Thumbprint;
            try
            {
                var form = Ui.StartProgram();
                // If the server does not finish one exchange within 20 s, the assertion fails.
                Assert.True(server.Join(20000));
                if (offered)
                {
                    Ui.WaitFor(Offered);
                }
                else
                {
                    // No window should appear, so the test waits a fixed 2 s and then checks once,
                    // because an absence can't be polled for.
                    Thread.Sleep(2000);
                    Assert.False(Ui.Get(Offered));
                }
                Ui.Run(() =>
                {
                    // `ToList` copies the matches first, because closing a form removes it from
                    // `OpenForms` during the loop.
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
                ServicePointManager.ServerCertificateValidationCallback = null;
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
            // The proxy sees the CONNECT for the update host, and the tunnel then carries the GET
            // for the update file.
            Assert.Equal("CONNECT updates.example:443 HTTP/1.1 GET /app/analyzer/update_info.xml HTTP/1.1",
                StartWithUpdateFile("99.0.0.0", true));
            StartWithUpdateFile("0.9.0.0", false);
        }
    }
}
