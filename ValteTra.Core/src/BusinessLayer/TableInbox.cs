/*
 * Reads and writes rows of the INBOX table. Every method opens its own context from
 * DbFluentModelFactory for SQLite and disposes it before returning, so no state is shared between
 * calls. Deletes and read-flag updates use parameterised SQL matched on the file name, and inserts
 * go through the entity set. Both reads turn Inbox entities into InboxItem objects through
 * InboxToInboxItem.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ValteTra.Core.Storages;
using System.Linq;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;
using Messenger.IDatabaselayer;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableInbox
    {
        /// <summary>
        /// Removes every row whose FileName equals filename; if none match, nothing changes.
        /// </summary>
        public static void DeleteByFileName(string filename)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                var paramFilename = context.GetDbParameter("@Filename", filename);
                context.ExecuteNonQuery("delete from INBOX where FileName=@Filename", paramFilename);
                context.SaveChanges();
            }

        }

        /// <summary>
        /// Sets the read flag on every row with this file name, stored as 1 or 0 to match the
        /// encoding Insert writes and InboxToInboxItem reads back.
        /// </summary>
        public static void UpdateReaded(bool readed, string dlsFilename)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                var paramReaded = context.GetDbParameter("@Readed", readed ? 1 : 0);
                var paramFilename = context.GetDbParameter("@Filename", dlsFilename);
                context.ExecuteNonQuery("update INBOX set Readed=@Readed where FileName=@Filename", paramReaded, paramFilename);
                context.SaveChanges();
            }
        }

        public static void Insert(InboxItem ib)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                // Null strings are stored as empty strings and flags as 1 or 0.
                var inbox = new Inbox
                {
                    Ispato = ib.IsPato ? 1 : 0,
                    Readed = ib.Readed ? 1 : 0,
                    Attachments = ib.Attachments ? 1 : 0,
                    Id = ib.Id,
                    Header = ib.Header ?? "",
                    Filename = ib.FileName ?? "",
                    Sender = ib.Sender ?? "",
                    Priority = ib.Priority ?? "",
                    Name = ib.Name ?? "",
                    Patientsex = ib.PatientSex ?? "",
                    Indate = ib.InDate,
                    Ordernumber = ib.Ordernumber ?? "",
                    Ordernumberextern = ib.OrdernumberExtern ?? "",
                    Birthday = ib.Birthday == DateTime.MinValue ? DateTime.MinValue: ib.Birthday,
                    Labfl = ib.Labfl ?? "",
                    Sex = ib.Sex ?? "",
                    Subject = ib.Subject ?? "",
                    Filenameorigin = ib.FileNameOrigin ?? "",
                    Inboundname = ib.InboundName ?? ""
                };

                context.Add(inbox);
                context.SaveChanges();
            }
        }

        public static IEnumerable<InboxItem> SelectAll()
        {
            var liste = new List<InboxItem>();
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                var query = context.Inboxes.Select(inbox => inbox);
                // Any issues a separate query; when the table is empty the method returns the
                // empty list without iterating.
                if (!query.Any())
                {
                    return liste;
                }

                // Rows are converted into a list while the context is still open, so the returned
                // items stay usable after it is disposed.
                foreach (var row in query)
                {
                    liste.Add(InboxToInboxItem(row));
                }
            }
            return liste;
        }

        public static IEnumerable<InboxItem> SelectByInDateLessThen(DateTime date)
        {
            var liste = new List<InboxItem>();

            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                // The comparison is inclusive: a row whose Indate equals date is returned too.
                var query = context.Inboxes.Where(item => item.Indate <= date);
                if (!query.Any())
                {
                    return liste;
                }
                foreach (var row in query)
                {
                    liste.Add(InboxToInboxItem(row));
                }
            }
            return liste;
        }


        #region helpers
        /// <summary>
        /// Maps an entity back to an InboxItem: a flag is true only when its stored value is
        /// exactly 1, so 0 or any other number reads as false.
        /// </summary>
        private static InboxItem InboxToInboxItem(Inbox row)
        {
            return new InboxItem       
            {
                Attachments = row.Attachments == 1,
                Birthday = row.Birthday,
                FileName = row.Filename,
                Header = row.Header,
                Id = int.Parse(row.Ibid + ""),
                InDate = row.Indate,
                IsPato = row.Ispato == 1,
                Labfl = row.Labfl,
                Name = row.Name,
                Ordernumber = row.Ordernumber,
                OrdernumberExtern = row.Ordernumberextern,
                PatientSex = row.Patientsex,
                Priority = row.Priority,
                Readed = row.Readed == 1,
                Sender = row.Sender,
                Sex = row.Sex,
                Subject = row.Subject,
                InboundName = row.Inboundname
            };
        }
        #endregion
    }
}
