/*
 * Gives the EF Core design-time tools a MessengerDbContext on one fixed SQLite file, so migrations
 * can be built without the running program's own setup.
 */
using System.Reflection.Emit;
using Messenger.NetCore.Database.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Messenger.NetCore.Database
{
    class MigrationContext: IDesignTimeDbContextFactory<MessengerDbContext>
    {
        public MessengerDbContext CreateDbContext(string[] args)
        {

            var builder = new DbContextOptionsBuilder<MessengerDbContext>();
            builder.UseSqlite("data source=C:\\Develop\\Sample\\Messenger\\bin\\Release\\messenger.db3");
            return new MessengerDbContext(builder.Options);


        }
    }
}
