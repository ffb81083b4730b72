/*
 * Fetches every message from the inbound's POP3 mailbox and saves each attachment into tmpPath. It
 * then deletes the messages whose attachments all saved and removes a few leftover temp files. It
 * reports success in every case, so the caller always goes on to process tmpPath.
 */
using System;
using OpenPop.Mime;
using OpenPop.Pop3;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Common;

namespace ValteTra.Core.MessageProcessor.Import
{
    public class EmailImport : IImport
    {
       public bool Execute(DlAppConfig configuration, BaseInOutboundItem item, string tmpPath)
        {
            var pop3Client = new Pop3Client();
            try
            {
                // Port 110 is used when unset, and a non-numeric value throws into the catch
                // below; SSL is on only for the text "true" in any letter case.
                var port = String.IsNullOrEmpty(item.Port) ? 110 : Convert.ToInt32(item.Port);
                var ssl = (item.Ssl != null) && (item.Ssl.ToUpperInvariant() == "TRUE");

                //Connect to the server
                pop3Client.Connect(item.Server, port, ssl);

                //Authenticate ourselves towards the server
                pop3Client.Authenticate(item.User, item.Password);

                int messageCount = pop3Client.GetMessageCount();
                var failedMessages = new System.Collections.Generic.List<int>();

                // POP3 messages are numbered from 1 up to the count.
                for (int i = 1; i <= messageCount; i++)
                {

                    MessagePart[] attachement = pop3Client.GetMessage(i, null).FindAllAttachments().ToArray();

                    foreach (MessagePart att in attachement)
                    {

                        try
                        {
                            // A ".message.pgp" part is stripped and only the file name kept, e.g.
                            // "report.ldt.message.pgp" is saved as report.ldt. The target's folder
                            // must then equal tmpPath's full path, compared case-insensitively, or
                            // the attachment fails.
                            var name = System.IO.Path.GetFileName(att.FileName.Replace(".message.pgp", ""));
                            var fi = new System.IO.FileInfo(System.IO.Path.Combine(tmpPath, name));
                            var baseDir = System.IO.Path.GetFullPath(tmpPath).TrimEnd('\\', '/');

                            if (string.IsNullOrEmpty(name) || !string.Equals((fi.DirectoryName ?? "").TrimEnd('\\', '/'), baseDir, StringComparison.OrdinalIgnoreCase))
                            {
                                throw new System.IO.IOException("invalid attachment file name: " + att.FileName);
                            }

                            // An existing file with the same name is replaced.
                            if (fi.Exists)
                            {
                                fi.Delete();
                            }

                            LogSingleton.Instance.Info("get file: " + fi, LogModule.MsgProc);
                            att.Save(fi);
                        }
                        catch (Exception e)
                        {
                            LogSingleton.Instance.Error("error with attachment..." + e.Message, LogModule.MsgProc);
                            // A failed attachment keeps its whole message on the server.
                            if (!failedMessages.Contains(i)) failedMessages.Add(i);
                        }

                    }

                }

                if (messageCount > 0)
                {
                    if (failedMessages.Count == 0)
                    {
                        // POP3 deletions take effect when the session ends with Disconnect.
                        pop3Client.DeleteAllMessages();
                    }
                    else
                    {
                        for (int i = 1; i <= messageCount; i++)
                        {
                            if (!failedMessages.Contains(i)) pop3Client.DeleteMessage(i);
                        }
                    }

                }
                pop3Client.Disconnect();

                FileHandle.Delete(tmpPath + "/email.crypt", LogSingleton.Instance);
                FileHandle.Delete(tmpPath + "/email.tmp", LogSingleton.Instance);
                FileHandle.Delete(tmpPath + "/body.htm", LogSingleton.Instance);
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error(ex.Message, LogModule.Global);
                if (!pop3Client.Connected) return true;
                // Reset clears this session's deletion marks, so after an error such as a failed
                // GetMessage every message stays on the server for the next run.
                pop3Client.Reset();
                pop3Client.Disconnect();
            }

            return true;
        }

        public string GetMessageProcessorImportWay()
        {
            return $"{EnumMessageProcessorImportModule.Email}";
        }
    }
}
