/*
 * Reads and inserts rows of the Tasks table, each through its own disposed SQLite context from
 * DbFluentModelFactory.
 */
using Messenger.IDatabaselayer;
using System.Collections.Generic;
using System.Linq;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableTask
    {
        public static IEnumerable<Messenger.NetCore.Database.Entities.Task> SelectAll()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
                return context.Tasks.Select(item => item).ToList();
        }

        public static void InsertTask()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                var newEntity = new Messenger.NetCore.Database.Entities.Task();
                // Each call adds a new row with this fixed type and an empty message; nothing here
                // checks for an existing row.
                newEntity.Type = "sometask";
                newEntity.Message = "";

                context.Add(newEntity);
                context.SaveChanges();
            }
        }
    }
}
