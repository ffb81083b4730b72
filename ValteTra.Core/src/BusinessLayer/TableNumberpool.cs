/*
 * Manages named number pools in the Numberpools table. SelectByName copies a pool into a
 * Storages.Numberpool, GetNextId hands out the current value and stores it incremented, and Insert
 * creates a pool. Each call uses its own SQLite context.
 */
using System.Data.Common;
using ValteTra.Core.Storages;
using System.Linq;
using Messenger.NetCore.Database;
using Messenger.IDatabaselayer;
using Messenger.NetCore.Database.Entities;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableNumberpool
    {

        public static Storages.Numberpool SelectByName(string name)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                var np = context.Numberpools.Where(item => item.Name == name).FirstOrDefault();
                // An unknown name returns null; for a found pool, Min, Max and Currentid are read
                // through .Value, so a null column throws InvalidOperationException.
                if (np == null)
                {
                    return null;
                }

                return new Storages.Numberpool
                {
                    Name = np.Name,
                    Min = (int)np.Min.Value,
                    Max = (int)np.Max.Value,
                    Currentid = (int)np.Currentid.Value
                };
            }
        }

        public static int GetNextId(string name)
        {
            long retVal = -1;   

            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                var numpool = context.Numberpools.Where(item => item.Name == name).FirstOrDefault();

                // An unknown name yields -1 and nothing is saved.
                if(numpool == null)
                {
                    return (int)retVal;
                }

                // The value before the increment is returned: with Currentid 41 the caller gets 41
                // and 42 is saved.
                retVal = (long)numpool.Currentid;
                numpool.Currentid += 1;

                context.SaveChanges();
            }
            return (int)retVal;
        }

        public static void Insert(string name, int min, int max, int currentid)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                context.Add(new Messenger.NetCore.Database.Entities.Numberpool
                {
                    Currentid = currentid,
                    Min = min,
                    Max = max,
                    Name = name
                });
                context.SaveChanges();
            }
        }
    }
}
