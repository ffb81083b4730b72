#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Messenger.NetCore.Database.Entities;
using ValteTra.Core.Processing;
using ValteTra.Core.StatusInformation;

#endregion

namespace ValteTra.Core.BusinessLayer
{
    /// <summary>
    /// STATUS rows: one per (Type, ItemId), e.g. the last call of an inbound or of the background work.
    /// </summary>
    public static class TableStatus
    {
        #region Methods

        /// <summary>
        /// Removes the inbound/outbound status rows whose channel no longer exists.
        /// </summary>
        public static void RemoveDeleted(IEnumerable<BaseInOutboundItem> inbounds, IEnumerable<BaseInOutboundItem> outbounds)
        {
            var inboundType = StatusType.InboundLastCall.ToString();
            var outboundType = StatusType.OutboundLastCall.ToString();
            var inboundNames = inbounds.Select(x => x.Name).ToList();
            var outboundNames = outbounds.Select(x => x.Name).ToList();

            using (var context = DbFluentModelFactory.Create())
            {
                var deleted = context.Statuses
                    .Where(x => (x.Type == inboundType && !inboundNames.Contains(x.ItemId))
                                || (x.Type == outboundType && !outboundNames.Contains(x.ItemId)))
                    .ToList();

                if (deleted.Count == 0) return;

                context.RemoveRange(deleted);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Writes the status of an item. FileCounter adds up over all calls, FileCounterDaily starts again each day.
        /// </summary>
        public static void InsertOrUpdate(StatusItem item)
        {
            var type = item.Type.ToString();

            using (var context = DbFluentModelFactory.Create())
            {
                var status = context.Statuses.FirstOrDefault(x => x.Type == type && x.ItemId == item.ItemId);

                if (status == null)
                {
                    status = new Status { Type = type, ItemId = item.ItemId, Created = DateTime.Now };
                    context.Add(status);
                }
                else if (status.Changed.Date != DateTime.Now.Date)
                {
                    status.FileCounterDaily = 0;
                }

                status.Message = item.Message ?? "";
                status.LastError = item.LastError ?? "";
                status.HasError = item.HasError;
                status.FileCounter += item.FileCounter;
                status.FileCounterDaily += item.FileCounter;
                status.Changed = DateTime.Now;

                context.SaveChanges();
            }
        }

        #endregion
    }
}
