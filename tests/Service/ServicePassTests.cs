using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MimeKit;
using Messenger.Core.Security.PGP;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Constants;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.MessageProcessor;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using ValteTra.Tests.Core;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.Service
{
    /// <summary>
    /// The service's processing pass as MessengerConsoleWorker runs it behind its licence calls, in an install
    /// folder as the GUI's start leaves it, against the lab's server (LabServer.exe) started as a user starts it.
    /// </summary>
    public class ServicePassTests : IDisposable
    {
        private const string User = "praxis", Password = "geheim";
        private readonly string _folder = NewDatabase();
        private readonly List<Process> _servers = new List<Process>();

        public void Dispose()
        {
            foreach (var server in _servers) server.Kill();
        }

        private string Folder(string name) => Directory.CreateDirectory(Path.Combine(_folder, name)).FullName;

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Starts build/LabServer.exe on free ports; gives the ports (http, pop3, smtp) and its data folder.</summary>
        private (int Http, int Pop3, int Smtp, string Data) StartLabServer(int smtp = 0)
        {
            var ports = (Http: FreePort(), Pop3: FreePort(), Smtp: smtp > 0 ? smtp : FreePort());
            var data = Path.Combine(_folder, "lab");
            var server = Process.Start(new ProcessStartInfo(Path.Combine(InstallFolder.Build, "LabServer.exe"),
                $"--data \"{data}\" --user {User} --password {Password} --http {ports.Http} --pop3 {ports.Pop3} --smtp {ports.Smtp}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            _servers.Add(server);
            Assert.StartsWith("LabServer listening", server.StandardOutput.ReadLine());
            new System.Threading.Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            return (ports.Http, ports.Pop3, ports.Smtp, data);
        }

        private static void Import(string name, string way, Action<BaseInOutboundItem> set)
        {
            var item = new BaseInOutboundItem { Name = name, Way = way, Extesion = "", FillInbox = "True", OnlyManually = "False", KeyRing = "", Institute = "", Ward = "", User = "", Password = "" };
            set(item);
            TableInbound.Insert(item);
        }

        private static void Route(string inbound, string way, Action<BaseInOutboundItem> set)
        {
            var item = new BaseInOutboundItem { Id = TableNumberpool.GetNextId("OUTBOUNDID"), InboundName = inbound, Way = way, MessageTyp = "File", KeyRing = "", Institute = "", Ward = "", User = "", Password = "" };
            set(item);
            OutboundStorage.GetInstance().AddOutbound(item);
        }

        /// <summary>One pass, as the worker runs it after its licence calls, its inbox items stored as it stores them.</summary>
        private static List<InboxItem> Pass()
        {
            var items = new HandleBackgroundWork().Execute(new DlLizenz(), DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId), true, true).ToList();
            items.ForEach(InboxStorage.Instance.AddInboxItem);
            return items;
        }

        /// <summary>LDT lines (length, field, value, CRLF) in the lab's Latin-9 bytes.</summary>
        private static byte[] Ldt(params string[] fieldsAndValues) => FileHandlerTests.Latin9.GetBytes(string.Concat(
            Enumerable.Range(0, fieldsAndValues.Length / 2).Select(i => (9 + fieldsAndValues[2 * i + 1].Length).ToString("000") + fieldsAndValues[2 * i] + fieldsAndValues[2 * i + 1] + "\r\n")));

        private static string Pdf()
        {
            var builder = new PdfDocumentBuilder();
            builder.AddPage(595, 842).AddText("Befund", 14, new PdfPoint(60, 760), builder.AddStandard14Font(Standard14Font.Helvetica));
            return Convert.ToBase64String(builder.Build());
        }

        [Fact]
        public void PassImportsFromFolderMailAndLabScriptAndExportsToEveryWay()
        {
            var lab = StartLabServer();
            InstallFolder.AddProgram("gsprint");
            var log = InstallFolder.CaptureLog();
            var recipient = "labor-" + Guid.NewGuid().ToString("N") + "@example.org";
            var pgp = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
            Assert.True(pgp.CreateNewKey("Labor", recipient, "schluessel"));
            TableExternalUser.AddExternalUser(new ExternalUsers { Name = "Labor", Email = recipient, Passphrase = "schluessel" });

            var ldt = Ldt("8000", "8201", "0203", "Labor Süd", "3101", "Müller", "3102", "Jürgen", "8410", "HB", "8411", "Hämoglobin");
            var inbox = Folder("in");
            File.WriteAllBytes(Path.Combine(inbox, "befund.ldt"), ldt);
            File.WriteAllText(Path.Combine(inbox, "befund.hl7"), "MSH|^~\\&|LAB|LABOR|DLM|PRAXIS|20260101120000||ORU^R01|1|P|2.3\rPID|1||123||Weiß^Erika||19800215|F\rOBX|1|ED|DOCUMENT||^^befund.pdf^^" + Pdf(), FileHandlerTests.Latin9);
            File.WriteAllText(Path.Combine(inbox, "notiz.txt"), "Bitte zurückrufen", FileHandlerTests.Latin9);
            var mail = new MimeMessage(new[] { MailboxAddress.Parse("labor@example.org") }, new[] { MailboxAddress.Parse("praxis@example.org") }, "Befund", null);
            var body = new BodyBuilder { TextBody = "Befund anbei" };
            body.Attachments.Add("post.ldt", Ldt("8000", "8201", "3101", "Post"));
            mail.Body = body.ToMessageBody();
            mail.WriteTo(Path.Combine(lab.Data, "pop3", "1.eml"));
            File.WriteAllBytes(Path.Combine(lab.Data, "outbox", "web.ldt"), ldt);

            Import("labor", "PATH", i => i.Path = inbox);
            Import("post", "EMAIL", i => { i.Server = "127.0.0.1"; i.Port = "" + lab.Pop3; i.User = User; i.Password = Password; i.Ssl = "False"; });
            Import("web", "HTTP", i => { i.Server = $"http://127.0.0.1:{lab.Http}/dl.php"; i.User = User; i.Password = Password; i.FillInbox = "False"; });
            var outbox = Folder("out");
            Route("labor", "PATH", r => r.Path = outbox);
            Route("labor", "HTTP", r => { r.Server = $"http://127.0.0.1:{lab.Http}/dl.php"; r.User = User; r.Password = Password; r.OutHttpFileUploadFieldName = "datei"; });
            Route("labor", "PRINTER", r => { r.Printer = "Kyocera"; r.PrinterFormat = "A4"; r.PrinterOrientation = "P"; });
            // An import without inbox: the mail route encrypts for the recipient's key.
            Route("web", "EMAIL", r => { r.Server = "127.0.0.1"; r.Port = "" + lab.Smtp; r.User = User; r.Password = Password; r.Ssl = "False"; r.KeyRing = recipient; });

            var received = Pass();

            Assert.Equal(new[] { "labor", "labor", "labor", "post" }, received.Select(i => i.InboundName).OrderBy(n => n));
            Assert.Equal(4, TableInbox.SelectAll().Count());
            Assert.All(received, i => Assert.True(File.Exists(i.FileName)));
            Assert.Empty(Directory.GetFiles(inbox));
            Assert.Empty(Directory.GetFiles(Path.Combine(lab.Data, "pop3")));
            Assert.Empty(Directory.GetFiles(Path.Combine(lab.Data, "outbox")));

            // Folder and HTTP: the lab's bytes, umlauts and CRLF line ends as they came.
            Assert.Equal(ldt, File.ReadAllBytes(Path.Combine(outbox, "befund.ldt")));
            Assert.Equal(new[] { "befund.hl7", "befund.ldt", "notiz.txt" }, Directory.GetFiles(outbox).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(ldt, File.ReadAllBytes(Path.Combine(lab.Data, "upload", "befund.ldt")));

            // Printer: the HL7 result's PDF went to gsbatchprintc.
            Assert.Contains("1 page on \"Kyocera\" A4 portrait", Assert.Single(InstallFolder.PrintedLines(log)));

            // E-mail: one mail to the recipient, its attachment readable with the recipient's key only; its log
            // entries name their module.
            Assert.Equal("Email", log.GetEvents().First(e => e.RenderedMessage == "don't use SSL").LookupProperty("LogModule"));
            var sent = MimeMessage.Load(Assert.Single(Directory.GetFiles(Path.Combine(lab.Data, "smtp"))));
            Assert.Equal(recipient, sent.To.Mailboxes.Single().Address);
            var attachment = sent.Attachments.OfType<MimePart>().Single();
            Assert.Equal("web.ldt.message.pgp", attachment.FileName);
            var encrypted = Path.Combine(_folder, "web.ldt");
            using (var file = File.Create(encrypted)) attachment.Content.DecodeTo(file);
            pgp.ReadFile(recipient, encrypted);
            Assert.Equal(ldt, File.ReadAllBytes(encrypted));
        }

        [Fact]
        public void ExportThatFailsIsQueuedAndDeliveredByTheNextPass()
        {
            foreach (var old in Directory.GetFiles(MDirectories.TmpExportQue)) File.Delete(old);
            var inbox = Folder("in");
            File.WriteAllBytes(Path.Combine(inbox, "befund.ldt"), Ldt("8000", "8201", "3101", "Müller"));
            Import("labor", "PATH", i => i.Path = inbox);
            var target = Path.Combine(_folder, "noch-nicht-da");
            Route("labor", "PATH", r => r.Path = target);
            // A job's mail while the SMTP server is not up yet.
            var jobs = Folder("jobs");
            var pdf = Path.Combine(_folder, "a.pdf");
            File.WriteAllText(pdf, "A");
            File.WriteAllText(Path.Combine(jobs, "versand.job"), $"DLMJOB-V2.1\r\nFILENAME={pdf}\r\nSUBJECT=Befund\r\nMAILTO=praxis@test.example\r\n");
            Import("versand", "PATH", i => i.Path = jobs);
            var smtp = FreePort();
            Route("versand", "EMAIL", r => { r.Server = "127.0.0.1"; r.Port = "" + smtp; r.User = User; r.Password = Password; r.Ssl = "False"; });

            Pass();
            var queued = Directory.GetFiles(MDirectories.TmpExportQue);
            Assert.Equal(2, queued.Length);
            Assert.All(queued, q => Assert.StartsWith("OutExp###", Path.GetFileName(q)));
            Assert.False(Directory.Exists(target));

            Directory.CreateDirectory(target);
            var lab = StartLabServer(smtp);
            Pass();
            Assert.Equal(new[] { "befund.ldt" }, Directory.GetFiles(target).Select(Path.GetFileName));
            Assert.Equal("praxis@test.example", MimeMessage.Load(Assert.Single(Directory.GetFiles(Path.Combine(lab.Data, "smtp")))).To.Mailboxes.Single().Address);
            Assert.Empty(Directory.GetFiles(MDirectories.TmpExportQue));
        }

        [Fact]
        public void InboxHousekeepingRemovesWhatIsOlderThanTheSetting()
        {
            var config = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId, true);
            config.DELETE_INBOXFILES_AUTOMATICALY = true;
            config.DELETE_INBOXFILES_AFTER_X = 2;
            config.DELETE_INBOXFILES_AFTER_UNIT = ClearInboxUnits.Units.Weeks;
            config.Save(ApplicationParameter.Instance.WorkstationId);
            InboxItem Received(string name, int daysAgo)
            {
                var dls = Path.Combine(_folder, name + ".dls");
                Serializer.SerializeObject(dls, new FileList { name = name, content = "8000" });
                var item = new InboxItem { FileName = dls, FileNameOrigin = name, InboundName = "labor", Subject = name, InDate = DateTime.Now.AddDays(-daysAgo), Sender = "", Priority = "" };
                InboxStorage.Instance.AddInboxItem(item);
                return item;
            }
            var old = Received("alt.ldt", 15);
            var young = Received("neu.ldt", 13);

            // As MessengerConsoleWorker.Cleanup does it.
            var settings = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
            InboxStorage.Instance.RemoveOlderThen(settings.DELETE_INBOXFILES_AUTOMATICALY,
                ClearInboxUnits.GetPastDateBasedOn(DateTime.Now, settings.DELETE_INBOXFILES_AFTER_X, settings.DELETE_INBOXFILES_AFTER_UNIT));

            Assert.Equal(new[] { young.FileName }, TableInbox.SelectAll().Select(i => i.FileName));
            Assert.False(File.Exists(old.FileName));
            Assert.True(File.Exists(young.FileName));
        }
    }
}
