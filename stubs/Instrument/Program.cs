// Stand-in for the handheld power analyzer, which can't be had here. It answers commands over TCP
// on 127.0.0.1 the way ../shared/PROTOCOL.md describes, taking each reply from a replies file.
//
// Usage: mono Instrument.exe <replies file> <port>
//
// Each client is served on a thread of its own. Each command ends in \r\n.
// A reply is the command's records joined by ,"\r", and ended by \r\n; a command that is not in the
// file, or has no records, gets a bare \r\n.
//
// Replies file format:
//     > COMMAND TEXT EXACTLY AS SENT (without \r\n)
//     record line 1
//     record line 2
// A line starting with ">" names a command (the rest of the line, trimmed, matched exactly); the
// lines after it, up to the next ">" line, are its records, one a line. Blank lines and lines
// starting with # are ignored.
//
// The records under "> DATA?" are the live D records. After "DATA? n" with n > 0 they go out one
// reply each (record + \r\n), about one a second, cycling through the list, with the time field
// (field 1) set to now, until the next command arrives. The first one is the reply to "DATA? n".
// "DATA? 0" stops them and gets a bare \r\n.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Instrument
{
    internal static class Program
    {
        private static readonly Dictionary<string, List<string>> Replies = new Dictionary<string, List<string>>();

        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono Instrument.exe <replies file> <port>");
                return 2;
            }

            List<string> records = null;
            foreach (var raw in File.ReadAllLines(args[0]))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith(">"))
                {
                    records = new List<string>();
                    Replies[line.Substring(1).Trim()] = records;
                }
                else if (records != null)
                {
                    records.Add(line);
                }
            }

            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[1] + ", " + Replies.Count + " commands");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() =>
                {
                    using (client)
                    {
                        Console.WriteLine("client connected");
                        try
                        {
                            Serve(client.Client);
                        }
                        catch (SocketException ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                        Console.WriteLine("client gone");
                    }
                }) { IsBackground = true }.Start();
            }
        }

        private static void Serve(Socket socket)
        {
            var pending = new StringBuilder();
            var buf = new byte[4096];
            List<string> live = null;
            var liveNo = 0;
            var next = DateTime.Now;

            while (true)
            {
                if (live != null && DateTime.Now >= next)
                {
                    var fields = live[liveNo++ % live.Count].Split(',');
                    fields[1] = "\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + "\"";
                    Send(socket, string.Join(",", fields) + "\r\n");
                    next = next.AddSeconds(1);
                }

                // Wait for a command; while streaming, only until the next D record is due.
                if (!socket.Poll(live != null ? 50000 : -1, SelectMode.SelectRead))
                {
                    continue;
                }
                var n = socket.Receive(buf);
                if (n == 0)
                {
                    return;
                }
                pending.Append(Encoding.UTF8.GetString(buf, 0, n));

                int end;
                while ((end = pending.ToString().IndexOf("\r\n", StringComparison.Ordinal)) >= 0)
                {
                    var cmd = pending.ToString(0, end).Trim();
                    pending.Remove(0, end + 2);
                    live = null;

                    List<string> records;
                    int count;
                    if (cmd.StartsWith("DATA? ") && int.TryParse(cmd.Substring(6), out count))
                    {
                        Replies.TryGetValue("DATA?", out records);
                        if (count > 0 && records != null && records.Count > 0)
                        {
                            Console.WriteLine("> " + cmd + " (live records start)");
                            live = records;
                            liveNo = 0;
                            next = DateTime.Now;
                            continue;
                        }
                        records = null;
                    }
                    else
                    {
                        Replies.TryGetValue(cmd, out records);
                    }
                    Console.WriteLine("> " + cmd + " (" + (records == null ? "bare reply" : records.Count + " records") + ")");
                    Send(socket, (records == null ? "" : string.Join(",\"\r\",", records)) + "\r\n");
                }
            }
        }

        private static void Send(Socket socket, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            socket.Send(bytes);
        }
    }
}
