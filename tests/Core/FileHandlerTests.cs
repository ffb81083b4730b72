using System;
using System.IO;
using System.Linq;
using System.Text;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.MessageProcessor.FileHandler;
using ValteTra.Core.Processing;
using Xunit;

namespace ValteTra.Tests.Core
{
    /// <summary>
    /// A file taken from an inbound goes through FileHandlerFactory.Create(file).Execute(...), as MpInbound does:
    /// the handler reads the fields into the inbox row and the message.
    /// </summary>
    public class FileHandlerTests
    {
        /// <summary>The lab's files come in the ANSI code page of a German Windows.</summary>
        internal static readonly Encoding Latin9 = Encoding.GetEncoding("iso-8859-15");

        private static AbstractFileHandlerArgument Handle(string name, string content, string dir = null)
        {
            dir = dir ?? CoreTestDatabase.Create();
            var file = Path.Combine(dir, name);
            File.WriteAllBytes(file, Latin9.GetBytes(content));
            // The program start creates <startup>/data, where the inbox keeps its messages.
            Directory.CreateDirectory(Path.Combine(StartupPathFromRegistry.StartupPath, "data"));
            var inbound = new InboundItem { Name = "labor", Way = "PATH", Path = dir, KeyRing = "", FillInbox = "True" };

            return FileHandlerFactory.Create(file).Execute(new DlLizenz(), new DlAppConfig(), file, inbound);
        }

        /// <summary>LDT lines: length, field id, value, CRLF.</summary>
        private static string Ldt(params string[] fieldsAndValues)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < fieldsAndValues.Length; i += 2)
            {
                var value = fieldsAndValues[i + 1];
                sb.Append((9 + value.Length).ToString("000")).Append(fieldsAndValues[i]).Append(value).Append("\r\n");
            }
            return sb.ToString();
        }

        [Fact]
        public void Ldt3ReportFillsTheInboxRowFromItsObjects()
        {
            var result = Handle("befund.ldt", Ldt("8000", "8205", "8002", "Obj_0022", "0203", "Praxis Dr. Test", "8003", "Obj_0022",
                "8310", "A123", "8501", "N", "8002", "Obj_0045", "8002", "Obj_0047", "3101", "Müller", "3102", "Jürgen",
                "3103", "19800215", "8003", "Obj_0047", "8003", "Obj_0045", "8407", "1"));

            var inbox = result.InboxItem;
            Assert.Equal("Jürgen Müller", inbox.Name);
            Assert.Equal("Praxis Dr. Test", inbox.Sender);
            Assert.Equal("A123", inbox.Ordernumber);
            // CRLF files: the values come without the line end, so the urgent flag shows.
            Assert.Equal("N", inbox.Priority);
            Assert.Equal("1", inbox.Sex);
            // LDT3 writes the birthday as JJJJMMTT.
            Assert.Equal(new DateTime(1980, 2, 15), inbox.Birthday);
            Assert.Equal("A123 Jürgen Müller - 1 Labor-Bericht", inbox.Subject);
            Assert.Equal("labor", inbox.InboundName);
            Assert.True(File.Exists(inbox.FileName));
            Assert.Equal("befund.ldt", result.FileListItem.name);
        }

        [Fact]
        public void Ldt2ReportCountsReportTypesAndReadsTheBirthdayAsDayFirst()
        {
            var result = Handle("befund.LDT", Ldt("8000", "8201", "0203", "Labor Nord", "3101", "Weiß", "3102", "Erika",
                "3103", "15021980", "8000", "8202"));

            var inbox = result.InboxItem;
            Assert.Equal("Erika Weiß", inbox.Name);
            Assert.Equal("Labor Nord", inbox.Sender);
            Assert.Equal(new DateTime(1980, 2, 15), inbox.Birthday);
            Assert.Equal("1 Labor-Bericht, 1 LG-Bericht", inbox.Subject);
        }

        [Fact]
        public void Hl7ResultFillsTheInboxRowAndTakesEmbeddedDocuments()
        {
            var result = Handle("befund.hl7", string.Join("\r",
                "MSH|^~\\&|LAB|LABOR|DLM|PRAXIS|20260101120000||ORU^R01|1|P|2.3",
                "PID|1||123||Größer^Max||19800215|M",
                "PV1|1||STATION^^^^^^^^^^Praxis Test",
                "ORC|RE|ORD1|EXT1||CM||^^^^^R",
                "OBX|1|NM|GLU||5.5|mmol/l||H",
                "OBX|2|ED|DOCUMENT||^^befund.pdf^^QUJD"));

            var inbox = result.InboxItem;
            Assert.Equal("Größer,Max", inbox.Name);
            Assert.Equal("M", inbox.Sex);
            Assert.Equal(new DateTime(1980, 2, 15), inbox.Birthday);
            Assert.Equal("ORD1 Größer,Max", inbox.Subject);
            Assert.Equal("EXT1", inbox.OrdernumberExtern);
            Assert.Equal("R", inbox.Priority);
            Assert.Equal("CM", inbox.Labfl);
            Assert.True(inbox.IsPato);
            Assert.Equal("Praxis Test", inbox.Sender);
            Assert.Equal("STATION", result.FileListItem.Ward);
            Assert.True(inbox.Attachments);
            Assert.Equal("QUJD", result.FileListItem.Attachments["befund.pdf"]);
        }

        /// <summary>The HL7-To-PDF route writes the message and then takes its documents out under the message's name;
        /// a second document of the same type keeps its own name.</summary>
        [Fact]
        public void Hl7WithoutExtensionGivesItsDocumentTheMessageName()
        {
            var dir = CoreTestDatabase.Create();
            var message = Path.Combine(dir, "ORU00123");
            File.WriteAllText(message, "MSH|^~\\&|LAB|LABOR|DLM|PRAXIS|20260101120000||ORU^R01|1|P|2.3\rOBX|1|ED|DOCUMENT||^^befund.pdf^^QUJD\rOBX|2|ED|DOCUMENT||^^anhang.pdf^^REVG\r");

            Hl7Lib.Extract(message, true, 0, false, false, true);

            Assert.Equal("ABC", File.ReadAllText(message + ".pdf"));
            Assert.Equal("DEF", File.ReadAllText(Path.Combine(dir, "anhang.pdf")));
        }

        /// <summary>A job whose second file is missing fails as a whole and leaves the first file where it was.</summary>
        [Fact]
        public void JobThatFailsKeepsTheFilesItNames()
        {
            var dir = CoreTestDatabase.Create();
            File.WriteAllText(Path.Combine(dir, "a.pdf"), "A");

            var result = Handle("versand.job", "DLMJOB-V2.1\r\nFILENAME=a.pdf\r\nFILENAME=fehlt.pdf\r\nSUBJECT=Befund\r\nMAILTO=praxis@test.example\r\n", dir);

            Assert.Null(result.FileListItem);
            Assert.True(File.Exists(Path.Combine(dir, "a.pdf")));
        }
    }
}
