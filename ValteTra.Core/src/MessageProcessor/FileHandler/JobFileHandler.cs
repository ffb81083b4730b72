/*
 * Turns a job file parsed by JobV2 into an inbox entry and a mail-style file list. Every file the
 * job names is read and base64-encoded as an attachment keyed by its bare name, and is optionally
 * re-encrypted as a PDF with the job's password. The source files are deleted only once all of
 * them have been read. Sender and ward come from the inbound; recipient, sender address and
 * subject come from the job.
 */
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Security;
using ValteTra.Core.Storages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Pdf;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public class JobFileHandler : AbstractFileHandler
    {
        protected override AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item)
        {
            try
            {
                var job = JobV2.Parse(filename);
                IFileList fl = new FileList();
                var inboxItem = new InboxItem
                {
                    Readed = false,
                    Name = job.Subject,
                    InDate = DateTime.Now,
                    Subject = job.Subject,
                    Attachments = true
                };

                fl.content = File.ReadAllText(filename);
                fl.Attachments = new Hashtable();
                var filesToDelete = new List<string>();

                foreach (var jobFile in job.Filenames)
                {
                    // A bare name is looked up in the inbound's folder first; a name containing a
                    // backslash, or one missing there, is read as the path given in the job.
                    var fileInInboundPath = item.Path + "\\" + jobFile;
                    var attachmentName = Path.GetFileName(jobFile) ?? jobFile;

                    if (!jobFile.Contains('\\') && File.Exists(fileInInboundPath))
                    {
                        // Hashtable.Add throws when two job entries share a bare name, which fails
                        // the whole job.
                        fl.Attachments.Add(attachmentName, Convert.ToBase64String(File.ReadAllBytes(fileInInboundPath)));
                        filesToDelete.Add(fileInInboundPath);
                    }
                    else
                    {
                        fl.Attachments.Add(attachmentName, Convert.ToBase64String(File.ReadAllBytes(jobFile)));
                        filesToDelete.Add(jobFile);
                    }

                    // With a password set, every attachment must load as a PDF; anything else
                    // throws in the Document constructor and fails the job. Each one is encrypted
                    // with a generated 16-character password and the job's password, with printing
                    // permitted.
                    if (!string.IsNullOrWhiteSpace(job.PdfPassword))
                    {
                        LogSingleton.Instance.Info("encrypt " + attachmentName + " with password from jobfile", LogModule.MsgProc);

                        using (var input = new MemoryStream(Convert.FromBase64String(fl.Attachments[attachmentName].ToString())))
                        using (var output = new MemoryStream())
                        {
                            var document = new Document(input);
                            document.Encrypt(PasswordGenerator.Generate(16), job.PdfPassword, Permissions.PrintDocument | Permissions.PrintingQuality, CryptoAlgorithm.AESx256);
                            document.Save(output, SaveFormat.Pdf);
                            fl.Attachments[attachmentName] = Convert.ToBase64String(output.ToArray());
                        }
                    }
                }

                fl.name = filename;
                fl.Sender = item.Institute ?? "";
                fl.Ward = item.Ward ?? "";
                // Only the first recipient is used; the value is null when the job lists none.
                fl.MailTo = job.Mailto.FirstOrDefault();
                fl.Subject = job.Subject;
                fl.MailFrom = job.Mailfrom;

                // Deletion runs last, so a failure at any earlier step leaves every source file in
                // place.
                foreach (var fileToDelete in filesToDelete)
                {
                    LogSingleton.Instance.Info("delete file " + fileToDelete, LogModule.MsgProc);
                    File.Delete(fileToDelete);
                }

                return new AbstractFileHandlerArgument
                {
                    FileListItem = fl,
                    InboxItem = inboxItem
                };
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error($"something went wrong with this jobfile {filename}, inbound=[{item.Id}] {item.InboundName}", LogModule.MsgProc);
                LogSingleton.Instance.Error(ex.Message, LogModule.MsgProc);
            }

            // After a caught error, this empty argument makes Execute stop without inbox or
            // export.
            return new AbstractFileHandlerArgument();
        }
    }
}
