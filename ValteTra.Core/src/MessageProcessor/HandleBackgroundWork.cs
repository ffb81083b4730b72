/*
 * Runs one full background pass. It marks the run with a flag file in the startup folder,
 * processes the inbounds through MpInbound, trims the log table and the log files, and removes the
 * flag. It then records the received file count and the duration as a status entry.
 * HandleBackgroundWorkEventArgs carries the status events raised during the pass, built by factory
 * methods for plain messages, received files and forwarded files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.StatusInformation;
using Messenger.Api.Interfaces;
using System.IO;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace ValteTra.Core.MessageProcessor
{
    public class HandleBackgroundWork
    {
        /// <summary>
        /// Subscribers must be attached before Execute is called, because the delegate current at
        /// that moment is the one handed to MpInbound.
        /// </summary>
        public event EventHandler<HandleBackgroundWorkEventArgs> OnStatusChanged;

        public IEnumerable<InboxItem> Execute(DlLizenz lizenz, DlAppConfig configuration, bool executedByCrontab, bool useNativePgp)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // The flag file exists for the length of the pass; it is removed only after the
            // inbound run and both cleanup calls have returned.
            SetStartFlag();
            List<InboxItem> results = new MpInbound(configuration, lizenz, executedByCrontab, OnStatusChanged).Execute().ToList(); //ToList needed here, FOREACH prevents execution otherwise
            TableLog.DeleteOldLogEntries(200000L);
            Logging.LogFileCleanupTask.CleanUp(DateTime.Now.AddDays(-30), 14);

            ClearStartFlag();
            sw.Stop();

            // The stopwatch was stopped before the status updates, so the reported duration covers
            // the inbound run and the cleanup. ItemId is UI unless the application runs as a
            // service. A pass of 3 files in 2.5 seconds reads 'Files: 3 | Duration:
            // 00:00:02.5000000'.
            int filesCount = results.Count;

            //remove deleted inbounds & outbounds from status.
            TableStatus.RemoveDeleted(TableInbound.SelectAll(), TableOutbound.SelectAll());

            //insert current received files count into status.
            TableStatus.InsertOrUpdate(new StatusItem
            {
                Type = StatusType.HandleBackgroundWork,
                ItemId = !ApplicationParameter.Instance.IsService ? "UI" : "CONSOLE",
                Message = string.Format("Files: {1} | Duration: {0}", sw.Elapsed, filesCount),
                FileCounter = filesCount
            });

            return results;
        }

        /// <summary>
        /// A failure to write the flag is only printed to the console, so the pass still runs when
        /// the flag cannot be created.
        /// </summary>
        private static void SetStartFlag()
        {
            try
            {
                File.WriteAllBytes(StartupPathFromRegistry.StartupPath + "\\" + MDirectories.FilenameHandleBackgroundWorkActive, new Byte[1]);
            }
            catch (Exception)
            {
                Console.WriteLine("ERROR SetStartFlag()");

            }
        }

        /// <summary>
        /// Deleting a flag file that does not exist does not throw, and any other failure is only
        /// printed to the console.
        /// </summary>
        private static void ClearStartFlag()
        {
            try
            {
                File.Delete(StartupPathFromRegistry.StartupPath + "\\" + MDirectories.FilenameHandleBackgroundWorkActive);
            }
            catch (Exception)
            {
                Console.WriteLine("ERROR ClearStartFlag()");
            }
        }
    }

    public class HandleBackgroundWorkEventArgs : EventArgs
    {
        /// <summary>
        /// Each factory stamps the event with the local time of creation and fills only the fields
        /// that its event type uses.
        /// </summary>
        public static HandleBackgroundWorkEventArgs MessageOnlyEventArg(string message)
        {
            return new HandleBackgroundWorkEventArgs { Message = message, Status = EventType.MessageOnly, Date = DateTime.Now };
        }

        public static HandleBackgroundWorkEventArgs ReceiveFileEventArg(BaseInOutboundItem inbound, IFileList fileItem, string message)
        {
            return new HandleBackgroundWorkEventArgs { Message = message, Inbound = inbound, FileItem = fileItem, Status = EventType.ReceiveFile, Date = DateTime.Now };
        }

        public static HandleBackgroundWorkEventArgs ForwardFileEventArg(BaseInOutboundItem inbound, BaseInOutboundItem outbound, IFileList fileItem, string message)
        {
            return new HandleBackgroundWorkEventArgs { Status = EventType.ForwardFile, Message = message, Inbound = inbound, Outbound = outbound, FileItem = fileItem, Date = DateTime.Now };
        }

        /// <summary>
        /// MessageOnly carries only text, ReceiveFile adds the inbound and the file, and
        /// ForwardFile also adds the outbound.
        /// </summary>
        public enum EventType
        {
            MessageOnly = 0,
            ReceiveFile,
            ForwardFile
        }

        public EventType Status { get; set; }
        public BaseInOutboundItem Inbound { get; set; }
        public BaseInOutboundItem Outbound { get; set; }
        public IFileList FileItem { get; set; }
        public string Message { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// Only the event type is printed; the message and the items are left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("EventType: {0}", this.Status);
        }
    }
}
