// Stand-in for the lab's server: the POP3 mailbox of the e-mail import. Each pop3/*.eml file is one
// message (file-name order, taken at login); DELE marks, and marked files are deleted on QUIT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LabServer
{
    public static class Pop3Server
    {
        public static void Start(int port)
        {
            Program.Listen(port, Session);
        }

        private static void Session(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, new UTF8Encoding(false));
                    string user = null;
                    List<string> files = null; // null until the login succeeded
                    var deleted = new HashSet<int>();

                    void Send(string line)
                    {
                        var bytes = Encoding.ASCII.GetBytes(line + "\r\n");
                        stream.Write(bytes, 0, bytes.Length);
                    }

                    // The message number n (from 1) of the argument, when it names a message not marked deleted.
                    int Message(string argument)
                    {
                        if (int.TryParse(argument, out var n) && n >= 1 && n <= files.Count && !deleted.Contains(n)) return n;
                        Send("-ERR no such message");
                        return 0;
                    }

                    long Size(int n) => new FileInfo(files[n - 1]).Length;

                    Send("+OK LabServer POP3 ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var space = line.IndexOf(' ');
                        var command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                        var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
                        Program.Log("pop3 " + (command == "PASS" ? "PASS ***" : line));

                        if (command == "QUIT")
                        {
                            if (files != null)
                                foreach (var n in deleted) File.Delete(files[n - 1]);
                            Send("+OK bye");
                            return;
                        }

                        if (command == "CAPA")
                        {
                            Send("+OK capability list follows");
                            Send("USER");
                            Send("UIDL");
                            Send("TOP");
                            Send(".");
                        }
                        else if (command == "NOOP") Send("+OK");
                        else if (files == null)
                        {
                            if (command == "USER")
                            {
                                user = argument;
                                Send("+OK send PASS");
                            }
                            else if (command == "PASS" && user != null && Program.CredentialsOk(user, argument))
                            {
                                files = Directory.GetFiles(Path.Combine(Program.DataFolder, "pop3"), "*.eml")
                                    .OrderBy(x => Path.GetFileName(x), StringComparer.Ordinal).ToList();
                                Send($"+OK {files.Count} messages");
                            }
                            else if (command == "PASS")
                            {
                                user = null;
                                Send("-ERR wrong user or password");
                            }
                            else Send("-ERR log in first");
                        }
                        else if (command == "STAT")
                        {
                            var live = Enumerable.Range(1, files.Count).Where(n => !deleted.Contains(n)).ToList();
                            Send($"+OK {live.Count} {live.Sum(n => Size(n))}");
                        }
                        else if (command == "LIST" || command == "UIDL")
                        {
                            string Entry(int n) => n + " " + (command == "LIST" ? Size(n).ToString() : Path.GetFileName(files[n - 1]));
                            if (argument != "")
                            {
                                var n = Message(argument);
                                if (n > 0) Send("+OK " + Entry(n));
                            }
                            else
                            {
                                Send("+OK");
                                for (var n = 1; n <= files.Count; n++)
                                    if (!deleted.Contains(n)) Send(Entry(n));
                                Send(".");
                            }
                        }
                        else if (command == "RETR" || command == "TOP")
                        {
                            var args = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            var lines = -1;
                            if (command == "TOP" && (args.Length != 2 || !int.TryParse(args[1], out lines) || lines < 0))
                            {
                                Send("-ERR usage: TOP n lines");
                                continue;
                            }

                            var n = Message(args.Length > 0 ? args[0] : "");
                            if (n > 0)
                            {
                                Send("+OK " + Size(n) + " octets");
                                var bytes = Content(File.ReadAllBytes(files[n - 1]), lines);
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                        else if (command == "DELE")
                        {
                            var n = Message(argument);
                            if (n > 0)
                            {
                                deleted.Add(n);
                                Send($"+OK message {n} deleted");
                            }
                        }
                        else if (command == "RSET")
                        {
                            deleted.Clear();
                            Send("+OK");
                        }
                        else Send("-ERR unknown command");
                    }
                }
            }
            catch (Exception e)
            {
                Program.Log("pop3 error: " + e.Message);
            }
        }

        /// <summary>
        ///     The message as sent by RETR/TOP: CRLF line ends, lines starting with "." doubled, ending with
        ///     ".\r\n". For TOP (bodyLines >= 0) only the header and that many body lines.
        /// </summary>
        private static byte[] Content(byte[] message, int bodyLines)
        {
            var output = new MemoryStream();
            var start = 0;
            var inBody = false;
            var bodyCount = 0;
            while (start < message.Length)
            {
                var end = Array.IndexOf(message, (byte) '\n', start);
                var next = end < 0 ? message.Length : end + 1;
                if (end < 0) end = message.Length;
                var length = end - start;
                if (length > 0 && message[end - 1] == '\r') length--;

                if (bodyLines >= 0 && inBody && bodyCount++ >= bodyLines) break;
                if (length > 0 && message[start] == '.') output.WriteByte((byte) '.');
                output.Write(message, start, length);
                output.WriteByte((byte) '\r');
                output.WriteByte((byte) '\n');
                if (length == 0) inBody = true;
                start = next;
            }

            output.Write(new[] { (byte) '.', (byte) '\r', (byte) '\n' }, 0, 3);
            return output.ToArray();
        }
    }
}
