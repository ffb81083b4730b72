/*
 * Wraps a file of any other format as a single attachment. The inbox entry is named and titled
 * with the localized filename words and the bare name. The file list holds the text read with the
 * system default encoding, the raw bytes as base64, and the inbound's institute and ward. Any
 * error is logged and yields an empty argument, which makes Execute stop.
 */
using System;
using System.IO;
using System.Text;
using DLLanguage.Properties;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public class UnknownFileHandler : AbstractFileHandler
    {
        protected override AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item)
        {
            try
            {
                // Empty when the inbound has no key ring; unlike the other handlers, it is stored
                // in cryptedContent even then.
                string encryptedContent = DecryptFile(item.KeyRing, filename);

                IFileList file = new FileList();
                InboxItem newInboxItem = new InboxItem()
                {
                    Readed = false,
                    Name = DLLanguage.Properties.Resources.WORD_FILENAME + @"=" + Path.GetFileName(filename),
                    InDate = DateTime.Now,
                    Subject = DLLanguage.Properties.Resources.WORD_FILE + ": " + Path.GetFileName(filename),
                    Attachments = true
                };
                file.content = File.ReadAllText(filename, Encoding.Default);
                file.cryptedContent = encryptedContent;

                file.Attachments = new System.Collections.Hashtable();
                string fileName = Path.GetFileName(filename);
                file.Attachments.Add(fileName, Convert.ToBase64String(File.ReadAllBytes(filename)));
                // Already the bare name, so the base class's trimming leaves it unchanged.
                file.name = fileName;
                file.Sender = item.Institute ?? "";
                file.Ward = item.Ward ?? "";

                AbstractFileHandlerArgument result = new AbstractFileHandlerArgument();
                result.FileListItem = file;
                result.InboxItem = newInboxItem;

                return result;
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error($"something went wrong with this file {filename}, inbound=[{item.Id}] {item.InboundName}");
                LogSingleton.Instance.Error(ex.Message);

            }

            return new AbstractFileHandlerArgument();
        }
    }
}
