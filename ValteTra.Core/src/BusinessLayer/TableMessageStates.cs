/*
 * Gives direct access to the MessageStates table. GetAll reads every entity into a list before its
 * context is disposed, and Insert adds the given entity and saves it, each in its own SQLite
 * context.
 */
using System.Collections.Generic;
using System.Data.Common;
using ValteTra.Core.Storages;
using System.Linq;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;
using Messenger.IDatabaselayer;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableMessageStates
    {
        public static IEnumerable<MessageStates> GetAll()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                return context.MessageStates.Select(item => item).ToList();
            }
        }

        public static void Insert(MessageStates messageState)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                context.Add(messageState);
                context.SaveChanges();
            }
        }
    }
}
