/*
 * Maps rows of the Outbounds table to and from BaseInOutboundItem objects and their subclasses.
 * Each public method opens its own context from DbFluentModelFactory and disposes it before
 * returning, so no entity stays tracked between calls. Reads convert rows through OutboundToItem
 * and materialise them into lists inside the using block. Writes copy item fields onto an Outbound
 * entity and save. Rows are found by their Inboundid column, which mirrors the item's Id.
 */
using ValteTra.Core.Processing;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;
using System.Collections.Generic;
using System.Linq;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableOutbound
    {
        /// <summary>
        /// Applies no filter and returns base items. Callers that need a subclass or a filter use
        /// the generic overload.
        /// </summary>
        public static IEnumerable<BaseInOutboundItem> SelectAll()
        {
            return SelectAll<BaseInOutboundItem>();
        }

        /// <summary>
        /// The optional predicate is an expression tree, so it is added to the database query
        /// rather than run in memory. T needs a parameterless constructor because OutboundToItem
        /// creates it with new T.
        /// </summary>
        public static IEnumerable<T> SelectAll<T>(System.Linq.Expressions.Expression<System.Func<Outbound, bool>> predicate = null) where T : BaseInOutboundItem, new()
        {
            var list = new List<T>();

            using (var context = DbFluentModelFactory.Create())
            {
                var query = context.Outbounds
                    .Select(item => item);

                // With a null predicate, every row in the table is returned.
                if (predicate != null)
                    query = query.Where(predicate);

                // Any() sends its own query, so a non-empty result costs two round trips. An empty
                // table or an empty match returns the empty list rather than null.
                if (!query.Any())
                    return list;

                // Rows are read and converted while the context is still open. The list is
                // complete before the using block disposes it.
                foreach (var row in query)
                {
                    list.Add(OutboundToItem<T>(row));
                }
            }

            return list;
        }

        /// <summary>
        /// Despite the parameter name, the filter is on the Inboundid column, the same key that
        /// DeleteById and UpdateById use.
        /// </summary>
        public static IEnumerable<OutboundItem> SelectByOutboundId(int outboundid)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                var query = context.Outbounds
                    .Where(item => item.Inboundid == outboundid)
                    .Select(item => OutboundToItem<OutboundItem>(item));

                // ToList forces execution here. A lazy query returned past the using block would
                // run against a disposed context.
                return query.ToList();
            }
        }

        public static IEnumerable<OutboundItem> SelectByInboundName(string inboundname)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Matches the stored inbound name by exact string equality, as evaluated by the
                // database.
                var query = context.Outbounds
                    .Where(item => item.Inboundname == inboundname)
                    .Select(item => OutboundToItem<OutboundItem>(item));

                return query.ToList();
            }
        }

        public static IEnumerable<OutboundItem> SelectByKeyring(string keyName)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Returns every outbound whose Keyring column equals keyName.
                var query = context.Outbounds
                    .Where(item => item.Keyring == keyName)
                    .Select(item => OutboundToItem<OutboundItem>(item));

                return query.ToList();
            }
        }

        public static void DeleteById(int id)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // FirstOrDefault removes at most one row, even if several rows share the same
                // Inboundid.
                var outbound = context.Outbounds
                   .Where(item => item.Inboundid == id)
                   .FirstOrDefault();

                // An unknown id is a silent no-op, so no exception tells the caller that nothing
                // was deleted.
                if (outbound == null)
                    return;

                context.Remove(outbound);
                context.SaveChanges();
            }
        }

        public static void Insert(BaseInOutboundItem ib)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Text fields that are null become empty strings, and Overwrite defaults to
                // "False". PrinterFormat, PrinterOrientation, PrinterPapersource, Mergepath,
                // FaFilename and LgFilename are stored as given, including null.
                context.Add(new Outbound
                {
                    // The route's Id from the OUTBOUNDID number pool names its batch and queue
                    // files; 0 lets the database choose one.
                    Inboundid = ib.Id,
                    Name = ib.Name ?? "",
                    Way = ib.Way ?? "",
                    Keyring = ib.KeyRing ?? "",
                    Path = ib.Path ?? "",
                    Printer = ib.Printer ?? "",
                    Server = ib.Server ?? "",
                    Port = ib.Port ?? "",
                    Messagetype = ib.MessageTyp ?? "",
                    User = ib.User ?? "",
                    Password = ib.Password ?? "",
                    Extension = ib.Extesion ?? "",
                    Ward = ib.Ward ?? "",
                    Institute = ib.Institute ?? "",
                    Fillinbox = ib.FillInbox ?? "",
                    Inboundname = ib.InboundName ?? "",
                    Ssl = ib.Ssl ?? "",
                    HttpFileuploadFieldname = ib.OutHttpFileUploadFieldName ?? "",
                    Overwrite = ib.Overwrite ?? "False",
                    PrinterFormat = ib.PrinterFormat,
                    PrinterOrientation = ib.PrinterOrientation,
                    PrinterPapersource = ib.PrinterPaperSource,
                    Mergepath = ib.MergePath,
                    FaFilename = ib.FaFilename,
                    LgFilename = ib.LgFilename,
                    BarcodeTypes = ib.BarcodeTypes ?? "",
                    Semaphore = ib.Semaphore ?? "",
                    Options = ib.Options ?? ""
                });
                context.SaveChanges();
            }
        }

        public static void UpdateById(BaseInOutboundItem ib, int id)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Looks up the same way as DeleteById, returning the first row whose Inboundid
                // equals id.
                var outbound = context.Outbounds
                   .Where(item => item.Inboundid == id)
                   .FirstOrDefault();

                // A missing row leaves the table unchanged and returns without an error.
                if (outbound == null)
                    return;

                // Inboundid is not assigned, so an update never moves a row to another id, even if
                // ib.Id differs from id.
                outbound.Name = ib.Name ?? "";
                outbound.Way = ib.Way ?? "";
                outbound.Keyring = ib.KeyRing ?? "";
                outbound.Path = ib.Path ?? "";
                outbound.Printer = ib.Printer ?? "";
                outbound.Server = ib.Server ?? "";
                outbound.Port = ib.Port ?? "";
                outbound.Messagetype = ib.MessageTyp ?? "";
                outbound.User = ib.User ?? "";
                outbound.Password = ib.Password ?? "";
                outbound.Extension = ib.Extesion ?? "";
                outbound.Ward = ib.Ward ?? "";
                outbound.Institute = ib.Institute ?? "";
                outbound.Fillinbox = ib.FillInbox ?? "";
                outbound.Inboundname = ib.InboundName ?? "";
                outbound.Ssl = ib.Ssl ?? "";
                outbound.HttpFileuploadFieldname = ib.OutHttpFileUploadFieldName ?? "";
                outbound.Overwrite = ib.Overwrite ?? "False";
                outbound.PrinterFormat = ib.PrinterFormat;
                // Unlike in Insert, a null orientation or paper source is stored here as an empty
                // string.
                outbound.PrinterOrientation = ib.PrinterOrientation ?? "";
                outbound.PrinterPapersource = ib.PrinterPaperSource ?? "";
                outbound.BarcodeTypes = ib.BarcodeTypes ?? "";
                outbound.Mergepath = ib.MergePath;
                outbound.FaFilename = ib.FaFilename;
                outbound.LgFilename = ib.LgFilename;
                // Semaphore and Options are copied as they are, so a null from the caller replaces
                // any stored value with null.
                outbound.Semaphore = ib.Semaphore;
                outbound.Options = ib.Options;

                // The context tracks the entity it loaded, so SaveChanges writes only the columns
                // whose values changed.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Copies columns straight across with no null substitution. Empty strings written by
        /// Insert come back as empty strings, not null.
        /// </summary>
        private static T OutboundToItem<T>(Outbound row) where T : BaseInOutboundItem, new()
        {
            var ob = new T
            {
                Extesion = row.Extension,
                FillInbox = row.Fillinbox,
                Id = int.Parse($"{row.Inboundid}"),
                InboundName = row.Inboundname,
                Institute = row.Institute,
                KeyRing = row.Keyring,
                MessageTyp = row.Messagetype,
                Name = row.Name,
                OutHttpFileUploadFieldName = row.HttpFileuploadFieldname,
                Password = row.Password,
                Path = row.Path,
                Port = row.Port,
                Printer = row.Printer,
                Server = row.Server,
                Ssl = row.Ssl,
                User = row.User,
                Ward = row.Ward,
                Way = row.Way,
                Overwrite = row.Overwrite,
                PrinterFormat = row.PrinterFormat,
                PrinterOrientation = row.PrinterOrientation,
                PrinterPaperSource = row.PrinterPapersource,
                MergePath = row.Mergepath,
                FaFilename = row.FaFilename,
                LgFilename = row.LgFilename,
                BarcodeTypes = row.BarcodeTypes,
                Semaphore = row.Semaphore,
                Options = row.Options
            };

            // T is the requested subclass, but only the fields declared on BaseInOutboundItem are
            // filled in.
            return ob;
        }
    }
}
