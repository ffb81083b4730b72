/*
 * Defines the inbox row model with icon properties for display, and a lazily created single store
 * that forwards inserts and queries to TableInbox. Removing an item deletes its row by file name,
 * then the file, then the folder once it is empty. Age-based removal does this for each item only
 * when automatic cleanup is on.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;

namespace ValteTra.Core.Storages
{
    public class InboxItem
    {
        public int Id { get; set; }
        public bool IsPato { get; set; }
        public string Header { get; set; }
        public string FileName { get; set; }
        public string FileNameOrigin { get; set; }
        public string Sender { get; set; }
        public bool Readed { get; set; }
        public string Priority { get; set; }
        public bool Attachments { get; set; }
        public string Name { get; set; }
        public string PatientSex { get; set; }
        public DateTime InDate { get; set; }
        public string Ordernumber { get; set; }
        public string OrdernumberExtern { get; set; }
        public DateTime Birthday { get; set; }
        public string Labfl { get; set; }
        public string Sex { get; set; }
        public string Subject { get; set; }
        public string InboundName { get; set; }
        public byte[] FileContent { get; set; }

        /// <summary>
        /// Shows the closed-envelope icon while unread and the open one once Readed is true.
        /// </summary>
        public Bitmap Image
        {
            get
            {
                if (!Readed)
                {
                    return Resources.mail1;
                }
                else
                {
                    return Resources.mail_open;
                }
            }
        }

        /// <summary>
        /// These icons are static, so each is loaded once and shared by all items.
        /// </summary>
        private static readonly Bitmap ImgEmpty = Resources.empty_16;
        private static readonly Bitmap ImgAttach = Resources.attach;

        public Bitmap ImgAttachment
        {
            get
            {
                if (!Attachments)
                {
                    return ImgEmpty;
                }
                else
                {
                    return ImgAttach;
                }
            }
        }

        private static readonly Bitmap ImgAlert = Resources.alert;

        /// <summary>
        /// Priority "N" shows the alert icon regardless of IsPato. Otherwise the alert shows only
        /// for IsPato items, so Priority "H" with IsPato false gives the empty icon.
        /// </summary>
        public Bitmap ImgPriority
        {
            get
            {
                if (Priority != null && Priority.Equals("N"))
                {
                    return ImgAlert;
                }

                if (!IsPato)
                {
                    return ImgEmpty;
                }

                return ImgAlert;
            }
        }

        /// <summary>
        /// Set once from the shared empty icon and never changed.
        /// </summary>
        public Bitmap ImgBridaniaLink { get; } = ImgEmpty;
    }

    public class InboxStorage
    {
        private static InboxStorage _instance;

        private InboxStorage()
        {
        }

        /// <summary>
        /// With automatic false nothing is queried or deleted. Items dated before lessThenDate are
        /// read in full before any of them is deleted.
        /// </summary>
        public void RemoveOlderThen(bool automatic, DateTime lessThenDate)
        {
            if (!automatic)
            {
                return;
            }

            var itemsToDelete = TableInbox.SelectByInDateLessThen(lessThenDate).ToList();

            if (!itemsToDelete.Any())
            {
                return;
            }

            LogSingleton.Instance.Info("auto delete inbox files");
            LogSingleton.Instance.Info("delete files older then " + lessThenDate.ToLongDateString());
            foreach (var ib in itemsToDelete)
            {
                LogSingleton.Instance.Info("delete inbox item: InDate=" + ib.InDate.ToLongDateString() + ", " +
                                        ib.FileName);
                RemoveInboxItem(ib);
            }
        }

        public void AddInboxItem(InboxItem ib)
        {
            TableInbox.Insert(ib);
        }

        /// <summary>
        /// The row is deleted first, so if deleting the file fails, the row is already gone. Every
        /// exception is swallowed, and the remaining steps are skipped without notice.
        /// </summary>
        public void RemoveInboxItem(InboxItem ib)
        {
            try
            {
                TableInbox.DeleteByFileName(ib.FileName);
                if (File.Exists(ib.FileName))
                {
                    File.Delete(ib.FileName);
                }
                // A bare file name yields an empty directory path, which does not exist, so the
                // method returns here.
                string d = Path.GetDirectoryName(ib.FileName);
                if (!Directory.Exists(d))
                {
                    return;
                }
                // GetFiles counts only files directly in d. A folder holding only subfolders
                // therefore counts 0, and the recursive delete removes it together with them.
                var count = Directory.GetFiles(d).Length;
                if (count == 0)
                {
                    Directory.Delete(d, true);
                }
            }
            catch (Exception)
            {
            }
        }

        public static InboxStorage Instance => _instance ?? (_instance = new InboxStorage());

        /// <summary>
        /// Re-queried on every access.
        /// </summary>
        public IEnumerable<InboxItem> InboundArray => TableInbox.SelectAll();
    }
}
