/*
 * Stores inbound channel settings and maps them to and from BaseInOutboundItem or a subclass.
 * Insert and Update write null strings as empty strings and a null OnlyManually as "False", so
 * these columns never receive null from this code. InboundToItem reads the values back unchanged,
 * applying the same "False" default to OnlyManually. Update and DeleteById find the row by id and
 * do nothing when it is missing.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;

#endregion

namespace ValteTra.Core.BusinessLayer
{
    public static class TableInbound
    {

        #region Methods

        public static IEnumerable<ValteTra.Core.Processing.BaseInOutboundItem> SelectAll()
        {
            // Delegates to the generic overload with the base type itself.
            return SelectAll<ValteTra.Core.Processing.BaseInOutboundItem>();
        }

        public static IEnumerable<T> SelectAll<T>() where T : ValteTra.Core.Processing.BaseInOutboundItem, new()
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // The projection calls a C# method for each row, and ToList loads everything
                // before the context is disposed.
                return context.Inbounds
                    .Select(item => InboundToItem<T>(item))
                    .ToList();
            }

        }

        public static void DeleteById(int id)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                var result = context.Inbounds.Where(item => item.Inboundid == id).FirstOrDefault();

                if (result == null)
                {
                    // An unknown id is ignored without error.
                    return;
                }

                context.Remove(result);
                context.SaveChanges();
            }
        }

        public static void Insert(ValteTra.Core.Processing.BaseInOutboundItem ib)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                // Every property falls back to a default: an item with only Name set to "X" is
                // stored as "X", empty strings elsewhere, and OnlyManually "False".
                context.Add(new Inbound
                {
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
                    OnlyManually = ib.OnlyManually ?? false.ToString()
                });

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Updates the existing inbound configuration with the same id
        /// </summary>
        public static void Update(ValteTra.Core.Processing.BaseInOutboundItem ib)
        {
            // Nothing is inserted when ib.Id matches no row; the method returns and the table
            // stays unchanged.
            using (var context = DbFluentModelFactory.Create())
            {
                var inbound = context.Inbounds.Where(item => item.Inboundid == ib.Id).FirstOrDefault();

                if (inbound == null)
                {
                    return;
                }

                inbound.Name = ib.Name ?? "";
                inbound.Way = ib.Way ?? "";
                inbound.Keyring = ib.KeyRing ?? "";
                inbound.Path = ib.Path ?? "";
                inbound.Printer = ib.Printer ?? "";
                inbound.Server = ib.Server ?? "";
                inbound.Port = ib.Port ?? "";
                inbound.Messagetype = ib.MessageTyp ?? "";
                inbound.User = ib.User ?? "";
                inbound.Password = ib.Password ?? "";
                inbound.Extension = ib.Extesion ?? "";
                inbound.Ward = ib.Ward ?? "";
                inbound.Institute = ib.Institute ?? "";
                inbound.Fillinbox = ib.FillInbox ?? "";
                inbound.Inboundname = ib.InboundName ?? "";
                inbound.Ssl = ib.Ssl ?? "";
                inbound.HttpFileuploadFieldname = ib.OutHttpFileUploadFieldName ?? "";
                inbound.OnlyManually = ib.OnlyManually ?? false.ToString();

                context.SaveChanges();
            }
        }

        private static T InboundToItem<T>(Inbound row) where T : ValteTra.Core.Processing.BaseInOutboundItem, new()
        {
            // Id goes through int.Parse of the text form, so an Inboundid beyond the int range
            // throws OverflowException.
            var inboundBase = new T
            {
                Extesion = row.Extension,
                FillInbox = row.Fillinbox,
                Id = int.Parse(row.Inboundid.ToString()),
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
                OnlyManually = row.OnlyManually ?? false.ToString()
            };

            return inboundBase;
        }
        #endregion
    }
}
