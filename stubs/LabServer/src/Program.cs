// Stand-in for the lab's server: the command line, the data folder and the log lines. Each protocol
// (HTTP script, POP3 mailbox, SMTP server) runs on 127.0.0.1 only when its port is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LabServer
{
    public static class Program
    {
        private static readonly object LogLock = new object();

        public static string DataFolder { get; private set; }
        public static string User { get; private set; }
        public static string Password { get; private set; }

        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (var i = 0; i < args.Length; i += 2)
            {
                if (i + 1 >= args.Length || !args[i].StartsWith("--")) return Usage();
                options[args[i].Substring(2)] = args[i + 1];
            }

            if (!options.TryGetValue("data", out var data) || !options.TryGetValue("user", out var user) ||
                !options.TryGetValue("password", out var password))
                return Usage();
            int? http = null, pop3 = null, smtp = null;
            foreach (var key in options.Keys)
            {
                if (key == "data" || key == "user" || key == "password") continue;
                if (!int.TryParse(options[key], out var port) || port < 1 || port > 65535) return Usage();
                if (key == "http") http = port;
                else if (key == "pop3") pop3 = port;
                else if (key == "smtp") smtp = port;
                else return Usage();
            }

            if (http == null && pop3 == null && smtp == null) return Usage();

            DataFolder = Path.GetFullPath(data);
            User = user;
            Password = password;
            foreach (var sub in new[] { "outbox", "upload", "pop3", "smtp" })
                Directory.CreateDirectory(Path.Combine(DataFolder, sub));

            var started = "";
            try
            {
                if (http.HasValue) { HttpScript.Start(http.Value); started += " http " + http.Value; }
                if (pop3.HasValue) { Pop3Server.Start(pop3.Value); started += " pop3 " + pop3.Value; }
                if (smtp.HasValue) { SmtpServer.Start(smtp.Value); started += " smtp " + smtp.Value; }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("LabServer: cannot listen: " + e.Message);
                return 1;
            }

            Log("LabServer listening on 127.0.0.1:" + started);

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Accepts connections on 127.0.0.1:port, each served by the session on a thread of its own.</summary>
        public static void Listen(int port, Action<TcpClient> session)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => session(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public static string PathIn(string sub, string name) => Path.Combine(DataFolder, sub, name);

        public static bool CredentialsOk(string user, string password) => user == User && password == Password;

        public static void Log(string line)
        {
            lock (LogLock)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            }
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: LabServer.exe --data <folder> --user <name> --password <pw> " +
                                    "[--http <port>] [--pop3 <port>] [--smtp <port>]");
            return 2;
        }
    }
}
