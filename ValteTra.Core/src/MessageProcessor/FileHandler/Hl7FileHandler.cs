/*
 * Builds an inbox entry and a file list from an HL7 file by reading fields through Hl7Lib.
 * Patient, sex and birth date come from PID, order numbers, priority and status from ORC, and
 * sender and ward from PV1; embedded files become attachments. The file list keeps the full text
 * and the path, plus the raw text under cryptedContent when the inbound has a key ring.
 */
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using System;
using System.Globalization;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public class Hl7FileHandler : AbstractFileHandler
    {
        protected override AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item)
        {
            var encryptedContent = DecryptFile(item.KeyRing, filename);

            IFileList fl = new FileList();
            var content = FileHandle.ReadFile(filename, LogSingleton.Instance);
            var hl7 = new Hl7Lib(content);
            var inboxItem = new InboxItem();
            int segments = content.Split('|').Length;

            if (encryptedContent != "")
                fl.cryptedContent = encryptedContent;

            inboxItem.IsPato = hl7.HasPatoContent("OBX", 8, "N");
            inboxItem.Readed = false;
            // Components 0 and 1 of PID field 5 are joined by a comma; the subject below prefixes
            // this with the order number.
            inboxItem.Name = hl7.GetHL7("PID", 5, 0) + "," + hl7.GetHL7("PID", 5, 1);
            inboxItem.InDate = DateTime.Now;
            inboxItem.Sex = hl7.GetHL7("PID", 8, 0);
            inboxItem.Ordernumber = hl7.GetHL7("ORC", 2, 0);
            inboxItem.OrdernumberExtern = hl7.GetHL7("ORC", 3, 0);
            inboxItem.Priority = hl7.GetHL7("ORC", 7, 5);
            inboxItem.Labfl = hl7.GetHL7("ORC", 5, 0);

            fl.Ordernumber = inboxItem.Ordernumber;
            fl.OrdernumberExtern = inboxItem.OrdernumberExtern;
            fl.OrderStatus = inboxItem.Labfl;

            inboxItem.Subject = inboxItem.Ordernumber + " " + inboxItem.Name;
            try
            {
                // The first eight characters are read as year, month and day, e.g. "19800215"
                // gives 15 Feb 1980; a shorter or invalid value throws, writes only a console
                // note, and leaves Birthday unset.
                var dateStr = hl7.GetHL7("PID", 7, 0);
                if (dateStr != "")
                {
                    var birthday = new DateTime(Convert.ToInt32(dateStr.Substring(0, 4), CultureInfo.InvariantCulture), Convert.ToInt32(dateStr.Substring(4, 2), CultureInfo.InvariantCulture), Convert.ToInt32(dateStr.Substring(6, 2), CultureInfo.InvariantCulture));
                    inboxItem.Birthday = birthday;
                }
            }
            catch (Exception)
            {
                Console.WriteLine(@"no birthday found in hl7 file");
            }

            var att = hl7.GetFiles();

            if (att.Count > 0)
                inboxItem.Attachments = true;

            fl.Attachments = att;

            fl.content = content;
            // The path as given here is cut to the bare name by the base class before saving.
            fl.name = filename;

            // Any PV1 read failure is swallowed, which can leave Sender and Ward unset while the
            // rest of the result stands.
            try
            {
                fl.Sender = hl7.GetHL7("PV1", 3, 10);
                inboxItem.Sender = fl.Sender;
                fl.Ward = hl7.GetHL7("PV1", 3, 0);
            }
            catch (Exception)
            {
                /* ignored */
            }

            return new AbstractFileHandlerArgument
            {
                FileListItem = fl,
                InboxItem = inboxItem
            };
        }
    }
}
