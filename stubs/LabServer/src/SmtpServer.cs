// Stand-in for the lab's server: the SMTP server of the e-mail export. Authentication (AUTH LOGIN or
// PLAIN) is required; each mail received is stored as it came (headers and body) as smtp/<ticks>-<n>.eml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LabServer
{
    public static class SmtpServer
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static int _counter;

        public static void Start(int port)
        {
            Program.Listen(port, Session);
        }

        private static void Session(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = new BufferedStream(client.GetStream()))
                {
                    var authenticated = false;
                    string from = null;
                    var recipients = new List<string>();

                    void Send(string line)
                    {
                        var bytes = Latin1.GetBytes(line + "\r\n");
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Flush();
                    }

                    string Read()
                    {
                        var bytes = ReadLine(stream);
                        return bytes == null ? null : Latin1.GetString(bytes);
                    }

                    string Base64(string text)
                    {
                        try { return Encoding.UTF8.GetString(Convert.FromBase64String(text.Trim())); }
                        catch (FormatException) { return null; }
                    }

                    Send("220 127.0.0.1 LabServer ESMTP ready");
                    string line;
                    while ((line = Read()) != null)
                    {
                        var space = line.IndexOf(' ');
                        var command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                        var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
                        Program.Log("smtp " + (command == "AUTH" ? "AUTH " + argument.Split(' ')[0] : line));

                        if (command == "EHLO")
                        {
                            Send("250-127.0.0.1 hello " + argument);
                            Send("250-AUTH LOGIN PLAIN");
                            Send("250 8BITMIME");
                        }
                        else if (command == "HELO") Send("250 127.0.0.1 hello " + argument);
                        else if (command == "AUTH")
                        {
                            var words = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            var mechanism = words.Length > 0 ? words[0].ToUpperInvariant() : "";
                            string user = null, password = null;
                            if (authenticated)
                            {
                                Send("503 already authenticated");
                                continue;
                            }

                            if (mechanism == "LOGIN")
                            {
                                if (words.Length > 1) user = Base64(words[1]);
                                else
                                {
                                    Send("334 VXNlcm5hbWU6");
                                    user = Base64(Read() ?? "");
                                }

                                Send("334 UGFzc3dvcmQ6");
                                password = Base64(Read() ?? "");
                            }
                            else if (mechanism == "PLAIN")
                            {
                                string response;
                                if (words.Length > 1) response = words[1];
                                else
                                {
                                    Send("334 ");
                                    response = Read() ?? "";
                                }

                                var plain = (Base64(response) ?? "").Split('\0');
                                if (plain.Length == 3)
                                {
                                    user = plain[1];
                                    password = plain[2];
                                }
                            }
                            else
                            {
                                Send("504 unknown authentication mechanism");
                                continue;
                            }

                            authenticated = user != null && password != null && Program.CredentialsOk(user, password);
                            Program.Log("smtp AUTH " + (authenticated ? "accepted" : "refused: wrong user or password"));
                            Send(authenticated ? "235 2.7.0 authentication successful" : "535 5.7.8 wrong user or password");
                        }
                        else if (command == "MAIL")
                        {
                            if (!authenticated) Send("530 5.7.0 authentication required");
                            else
                            {
                                from = argument;
                                recipients.Clear();
                                Send("250 OK");
                            }
                        }
                        else if (command == "RCPT")
                        {
                            if (from == null) Send("503 MAIL first");
                            else
                            {
                                recipients.Add(argument.Substring(argument.IndexOf(':') + 1).Trim());
                                Send("250 OK");
                            }
                        }
                        else if (command == "DATA")
                        {
                            if (recipients.Count == 0)
                            {
                                Send("503 RCPT first");
                                continue;
                            }

                            Send("354 end data with <CR><LF>.<CR><LF>");
                            var mail = new MemoryStream();
                            byte[] data;
                            while ((data = ReadLine(stream)) != null && !(data.Length == 1 && data[0] == '.'))
                            {
                                var skip = data.Length > 0 && data[0] == '.' ? 1 : 0;
                                mail.Write(data, skip, data.Length - skip);
                                mail.Write(new[] { (byte) '\r', (byte) '\n' }, 0, 2);
                            }

                            if (data == null) return;
                            var name = $"{DateTime.UtcNow.Ticks}-{Interlocked.Increment(ref _counter)}.eml";
                            var path = Program.PathIn("smtp", name);
                            File.WriteAllBytes(path + ".tmp", mail.ToArray());
                            File.Move(path + ".tmp", path);
                            Program.Log($"smtp stored smtp/{name} ({mail.Length} bytes, to {string.Join(", ", recipients)})");
                            from = null;
                            recipients.Clear();
                            Send("250 OK stored");
                        }
                        else if (command == "RSET")
                        {
                            from = null;
                            recipients.Clear();
                            Send("250 OK");
                        }
                        else if (command == "NOOP") Send("250 OK");
                        else if (command == "QUIT")
                        {
                            Send("221 bye");
                            return;
                        }
                        else Send("502 command not implemented");
                    }
                }
            }
            catch (Exception e)
            {
                Program.Log("smtp error: " + e.Message);
            }
        }

        /// <summary>One line as raw bytes without its CRLF (or LF); null at the end of the stream.</summary>
        private static byte[] ReadLine(Stream stream)
        {
            var line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n') line.WriteByte((byte) b);
            if (b < 0 && line.Length == 0) return null;
            var bytes = line.ToArray();
            return bytes.Length > 0 && bytes[bytes.Length - 1] == '\r' ? bytes.Take(bytes.Length - 1).ToArray() : bytes;
        }
    }
}
