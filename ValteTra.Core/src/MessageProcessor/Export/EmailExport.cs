/*
 * Sends exported messages by SMTP for outbound items whose Way is "EMAIL". Execute takes one of
 * two paths. A file ending in .job is parsed as a job and mailed once per recipient by
 * SendMailFromJobfile. Any other file becomes one message whose attachments are staged as temp
 * files under the startup path, optionally run through the PGP handle first. Both paths get their
 * SmtpClient from GetClient; a successful send removes the queued copy with
 * DeleteFileFromTmpExportQue, while a failure hands the file to MoveToTmpExportQue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Mail;
using ValteTra.Core.Common;
using System.Collections;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using Messenger.Core.Security.PGP;

namespace ValteTra.Core.MessageProcessor.Export
{
    /// <summary>
    /// Export step that holds one PGP handle, created at construction and reused by every Execute
    /// call on the same instance.
    /// </summary>
    public class EmailExport : AExport
    {
        /// <summary>
        /// Used only on the non-job path, and only when the outbound item has a non-empty KeyRing.
        /// </summary>
        private AGpgHandle _gp;

        public EmailExport()
        {
            // Created eagerly, so constructing the exporter depends on the factory succeeding even
            // if no item ever uses a key ring.
            _gp = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
        }

        /// <summary>
        /// Builds a client from the item's server, port, credentials and Ssl setting; the caller
        /// owns the returned client and sends through it.
        /// </summary>
        private static System.Net.Mail.SmtpClient GetClient(ValteTra.Core.Processing.BaseInOutboundItem outboundItem)
        {
            // Port defaults to 25 and is replaced when Port parses as an int: an empty or null
            // Port keeps 25, while "587" gives 587.
            int port = 25;
            if(!string.IsNullOrEmpty(outboundItem.Port) && int.TryParse(outboundItem.Port, out port))
            {
                port = int.Parse(outboundItem.Port);
            }
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(outboundItem.Server, port);

            // Credentials are set only when both User and Password are non-blank after trimming; a
            // null User or Password throws here, and both callers catch that exception.
            if (outboundItem.User.Trim() != "" && outboundItem.Password.Trim() != "")
            {
                client.Credentials = new System.Net.NetworkCredential(outboundItem.User, outboundItem.Password);
            }
            else
            {
                // Otherwise an empty NetworkCredential is used with default credentials switched
                // off, so the client sends no default credentials.
                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential();
            }

            // Any non-empty value other than FALSE in any casing turns SSL on: "true", "yes" or
            // "1" enable it, while "False" or an empty value disable it.
            if (!string.IsNullOrEmpty(outboundItem.Ssl) && outboundItem.Ssl.ToUpperInvariant() != "FALSE")
            {
                client.EnableSsl = true;
                LogSingleton.Instance.Info("using SSL", LogModule.Email);
            }
            else
            {
                client.EnableSsl = false;
                LogSingleton.Instance.Info("don't use SSL", LogModule.Email);
            }
            return client;
        }

        /// <summary>
        /// Returns Success unless a send fails, in which case the status from MoveToTmpExportQue is
        /// returned; items whose Way is not EMAIL, and non-job files with no Sender, MailTo or
        /// KeyRing, pass through with Success.
        /// </summary>
        public override EnumExportReturnStatus Execute(DlLizenz lizenz, DlAppConfig configuration, ValteTra.Core.Processing.BaseInOutboundItem outboundItem,
            IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // Job files take their own path and never reach the single-message code below; a
            // failed job send is requeued instead of deleted.
            if (outboundItem.Way == "EMAIL")
                if (Path.GetExtension(filelist.name)?.ToLowerInvariant() == ".job")
                {
                    if (!SendMailFromJobfile(filelist, outboundItem))
                        return MoveToTmpExportQue(outboundItem, filelist, tmpExportQueArgument);
                    DeleteFileFromTmpExportQue(tmpExportQueArgument);
                    return EnumExportReturnStatus.Success;
                }

            var status = EnumExportReturnStatus.Success;

            if (outboundItem.Way == "EMAIL")
            {
                if (filelist.Sender.Length > 0 || !String.IsNullOrEmpty(filelist.MailTo) || !String.IsNullOrEmpty(outboundItem.KeyRing))
                {

                    // attachment and attachmentfile hold the latest pending file, mailFiles
                    // collects earlier ones, and data must end up non-empty for a mail to be sent.
                    byte[] attachment = null;
                    string attachmentfile = "";
                    var mailFiles = new List<KeyValuePair<string, byte[]>>();
                    string data = "";
                    LogSingleton.Instance.Info("\t-> OUT: MAIL");
                    // Without a MailTo, the file's own trimmed content is written to the startup
                    // tmp folder, given with the key ring to the PGP handle, and read back as
                    // bytes to become the single attachment, named with a .message.pgp suffix.
                    if ((filelist.MailTo == null || filelist.MailTo.Length <= 0))
                    {
                        if (outboundItem.KeyRing.Length > 0)
                        {
                            string fileName = Path.GetFileName(filelist.name);
                            FileHandle.WriteFile(StartupPathFromRegistry.StartupPath + "\\tmp\\" + fileName, filelist.content.Trim(), LogSingleton.Instance);
                            _gp.WriteFile(outboundItem.KeyRing, StartupPathFromRegistry.StartupPath + "\\tmp\\" + fileName, true);
                            data = FileHandle.ReadFile(StartupPathFromRegistry.StartupPath + "\\tmp\\" + fileName, LogSingleton.Instance);
                            attachment = File.ReadAllBytes(StartupPathFromRegistry.StartupPath + "\\tmp\\" + fileName);
                            attachmentfile = fileName + ".message.pgp";
                            File.Delete(StartupPathFromRegistry.StartupPath + "\\tmp\\" + fileName);
                        }
                    }

                    // Each entry's bytes replace the pending attachment after the previous pending
                    // one moves into mailFiles, so for entries A, B, C the loop adds A and B, and
                    // C is added just before sending.
                    if (!string.IsNullOrEmpty(filelist.MailTo))
                    {
                        string exportedfilename = "";
                        foreach (DictionaryEntry attachmentItem in filelist.Attachments)
                        {
                            if (attachment != null)
                                mailFiles.Add(new KeyValuePair<string, byte[]>(attachmentfile, attachment));
                            // The decoded file left on disk by the previous entry is removed
                            // before the next entry is written.
                            if (!string.IsNullOrEmpty(exportedfilename))
                                File.Delete(exportedfilename);
                            string name = Path.GetFileName(attachmentItem.Key.ToString());
                            string content = attachmentItem.Value.ToString();
                            Base64.Decoder(StartupPathFromRegistry.StartupPath + "\\tmp/" + name, content);
                            attachment = Convert.FromBase64String(content);
                            attachmentfile = name;
                            exportedfilename = StartupPathFromRegistry.StartupPath + "\\tmp/" + name;
                            // With a key ring, the decoded file is given to the PGP handle, and
                            // the bytes read back after that call replace the plain decoded bytes
                            // under a .message.pgp name.
                            if (outboundItem.KeyRing.Length > 0)
                            {
                                Base64.Decoder(StartupPathFromRegistry.StartupPath + "\\tmp/" + name, content);
                                _gp.WriteFile(outboundItem.KeyRing, StartupPathFromRegistry.StartupPath + "\\tmp\\" + name, true);
                                data = FileHandle.ReadFile(StartupPathFromRegistry.StartupPath + "\\tmp\\" + name, LogSingleton.Instance);
                                attachment = File.ReadAllBytes(StartupPathFromRegistry.StartupPath + "\\tmp\\" + name);
                                attachmentfile = name + ".message.pgp";
                                File.Delete(StartupPathFromRegistry.StartupPath + "\\tmp\\" + name);
                            }
                        }
                        // Overwritten with a fixed non-empty marker, so the send block runs on
                        // this path even when Attachments is empty.
                        data = "ready2send";
                        if (!string.IsNullOrEmpty(exportedfilename))
                            File.Delete(exportedfilename);
                    }
                    else
                    {
                        // Here data is the raw content, which replaces any text read back above;
                        // an empty content therefore skips sending and returns Success.
                        data = filelist.content;
                    }

                    // tmp/email.tmp is resolved against the working directory; it is removed after
                    // a successful send and again after the try block.
                    FileHandle.WriteFile("tmp/email.tmp", data, LogSingleton.Instance);

                    if (data.Length > 0)
                    {
                        try
                        {
                            System.Net.Mail.SmtpClient client = GetClient(outboundItem);

                            LogSingleton.Instance.Debug("MailSend to " + outboundItem.User);

                            MailMessage message;
                            // The sender falls back to a fixed no-reply address when MailFrom is
                            // empty.
                            string from = !string.IsNullOrEmpty(filelist.MailFrom) ? filelist.MailFrom : "noreply@sender.example";
                            // The recipient is MailTo when set, otherwise the KeyRing value,
                            // otherwise the SMTP user name.
                            if (!string.IsNullOrEmpty(filelist.MailTo))
                            {
                                message = new System.Net.Mail.MailMessage(from, filelist.MailTo);
                            }
                            else
                            {
                                message = !string.IsNullOrEmpty(outboundItem.KeyRing)
                                    ? new System.Net.Mail.MailMessage(from, outboundItem.KeyRing)
                                    : new System.Net.Mail.MailMessage(from, outboundItem.User);
                            }
                            // A null or blank Subject falls back to "ValteTra".
                            if (filelist.Subject != null && filelist.Subject.Trim().Length > 0)
                            {
                                message.Subject = filelist.Subject;
                            }
                            else
                            {
                                message.Subject = "ValteTra";
                            }
                            message.Body = "";
                            // Adds the last pending attachment, which the loop above never moves
                            // into mailFiles.
                            if (attachment != null)
                                mailFiles.Add(new KeyValuePair<string, byte[]>(attachmentfile, attachment));
                            // Each file is written under the startup path by its name and attached
                            // from disk with the same display name, so two entries with one name
                            // share a single file.
                            foreach (var mailFile in mailFiles)
                            {
                                File.WriteAllBytes(StartupPathFromRegistry.StartupPath + "/" + mailFile.Key, mailFile.Value);
                                System.Net.Mail.Attachment mailAttachment = new System.Net.Mail.Attachment(StartupPathFromRegistry.StartupPath + "/" + mailFile.Key);
                                mailAttachment.ContentDisposition.FileName = mailFile.Key;
                                message.Attachments.Add(mailAttachment);
                            }
                            LogSingleton.Instance.Info($"send mail (host: {client.Host}:{client.Port}) from {message.From} to {message.To}", LogModule.Global);

                            // Disposed also when sending fails, so the attachment files are free for the next try
                            // (Mono's MailMessage.Dispose leaves the attachments open).
                            using (message)
                            using (message.Attachments)
                                client.Send(message);
                            // Reached only after Send returns; an exception anywhere above skips
                            // this removal and the cleanup below and goes to the catch.
                            DeleteFileFromTmpExportQue(tmpExportQueArgument);

                            if (File.Exists("tmp/email.tmp"))
                            {
                                FileHandle.Delete("tmp/email.tmp", LogSingleton.Instance);
                            }
                            // Because tmp/email.tmp is resolved against the working directory, a
                            // file named email.tmp directly under the startup path is also
                            // removed.
                            if (File.Exists(StartupPathFromRegistry.StartupPath + "/" + Path.GetFileName("tmp/email.tmp")))
                            {
                                FileHandle.Delete(StartupPathFromRegistry.StartupPath + "/" + Path.GetFileName("tmp/email.tmp"), LogSingleton.Instance);
                            }
                            // Attachment files are removed only after a successful send; on
                            // failure they stay under the startup path.
                            foreach (var mailFile in mailFiles)
                            {
                                if (File.Exists(StartupPathFromRegistry.StartupPath + "/" + mailFile.Key))
                                    File.Delete(StartupPathFromRegistry.StartupPath + "/" + mailFile.Key);
                            }

                        }
                        catch (Exception exp)
                        {
                            LogSingleton.Instance.Error(exp.Message);
                            // The exception message goes to MoveToTmpExportQue, and its result
                            // becomes the return value.
                            status = MoveToTmpExportQue(outboundItem, filelist, tmpExportQueArgument, exp.Message);
                        }
                    }
                    // Runs whether the send succeeded, failed or was skipped.
                    if (File.Exists("tmp/email.tmp"))
                    {
                        FileHandle.Delete("tmp/email.tmp", LogSingleton.Instance);
                    }

                    LogSingleton.Instance.Info("\t-> OUT MAIL END");
                }
            }

            return status;
        }

        /// <summary>
        /// Always throws, so callers must not ask this export for its way.
        /// </summary>
        public override string GetMessageProcessorExportWay()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Sends one separate message per Mailto address with the same CC list, subject, body and
        /// attachments. Returns true only if every send succeeds; the first exception returns false
        /// after earlier recipients have already been mailed.
        /// </summary>
        private bool SendMailFromJobfile(IFileList filelist, ValteTra.Core.Processing.BaseInOutboundItem outboundItem)
        {
            try
            {
                JobV2 job = JobV2.ParseFromString(filelist.content);

                System.Net.Mail.SmtpClient client = GetClient(outboundItem);

                foreach (string mailTo in job.Mailto)
                {
                    MailMessage message = new MailMessage(!string.IsNullOrEmpty(job.Mailfrom) ? job.Mailfrom : "noreply@sender.example", mailTo);
                    if (job.Mailcc != null && job.Mailcc.Length > 0)
                    {
                        foreach (string ccmail in job.Mailcc)
                        {
                            message.CC.Add(ccmail);
                        }

                    }
                    message.Subject = job.Subject != null && job.Subject.Trim().Length > 0 ? job.Subject : "ValteTra";
                    message.Body = "";
                    string mailBodyFilePath = null;
                    // The body comes from the job's Body path when that file exists, else from the
                    // item's Path, else stays empty.
                    if (job.Body != null && File.Exists(job.Body))
                    {
                        mailBodyFilePath = job.Body;
                        LogSingleton.Instance.Debug("using mailbody defined in job file '"+ mailBodyFilePath + "'", LogModule.Email);
                    }
                    else if(outboundItem.Path != null && File.Exists(outboundItem.Path))
                    {
                        mailBodyFilePath = outboundItem.Path;
                        LogSingleton.Instance.Debug("using mailbody defined in email export '" + mailBodyFilePath + "'", LogModule.Email);
                    }
                    if (mailBodyFilePath != null && File.Exists(mailBodyFilePath))
                    {
                        message.Body = File.ReadAllText(mailBodyFilePath);
                        string mailBodyExtension = Path.GetExtension(mailBodyFilePath);
                        // The check is case-sensitive, so a body file named page.HTML is sent as
                        // plain text.
                        if (mailBodyExtension == ".htm" || mailBodyExtension == ".html")
                        {
                            message.IsBodyHtml = true;
                        }
                    }
                    // Attachments are rewritten from base64 into TmpQue for each recipient, so
                    // three recipients write each file three times; the display name keeps the
                    // full key.
                    var tempAttachmentFiles = new List<string>();
                    foreach (DictionaryEntry attachmentItem in filelist.Attachments)
                    {
                        string name = attachmentItem.Key.ToString();
                        string content = attachmentItem.Value.ToString();
                        string attachmentFilePath = MDirectories.TmpQue + "\\" + Path.GetFileName(name);
                        File.WriteAllBytes(attachmentFilePath, Convert.FromBase64String(content));
                        System.Net.Mail.Attachment mailAttachment = new System.Net.Mail.Attachment(attachmentFilePath);
                        mailAttachment.ContentDisposition.FileName = name;
                        message.Attachments.Add(mailAttachment);
                        tempAttachmentFiles.Add(attachmentFilePath);
                    }

                    LogSingleton.Instance.Info($"sending mail to {mailTo}\r\nSubject: {message.Subject}\r\nAttachments: {message.Attachments.Count}", LogModule.Email);
                    if (message.CC.Any())
                    {
                        foreach (var cc in message.CC)
                        {
                            LogSingleton.Instance.Info($"CC: {cc.Address}", LogModule.Email);
                        }
                    }
                    // Disposed also when sending fails, so the attachment files are free for the next try
                    // (Mono's MailMessage.Dispose leaves the attachments open).
                    using (message)
                    using (message.Attachments)
                        client.Send(message);

                    // If Send throws, this is skipped and the files stay in TmpQue until a later
                    // attempt overwrites them.
                    tempAttachmentFiles.ForEach(File.Delete);
                }

                return true;
            }
            catch (Exception exp)
            {
                LogSingleton.Instance.Error(exp.Message + "\r\n" + exp.StackTrace);
            }
            return false;
        }

    }
}
