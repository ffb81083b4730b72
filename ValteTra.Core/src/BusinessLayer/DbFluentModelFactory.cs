/*
 * Builds database contexts and runs schema upkeep through them. Create picks a connection string
 * and returns a new SQLite-backed MessengerDbContext, and rejects every other backend value.
 * HasMigrations and Migrate each open one context, call it once and dispose it. Whoever calls
 * Create owns the returned context and must dispose it, as every caller here does with using.
 */
using ValteTra.Core.Common;
using Messenger.IDatabaselayer;
using Messenger.NetCore.Database;
using System;

namespace ValteTra.Core.BusinessLayer
{
    public class DbFluentModelFactory
    {
        /// <summary>
        /// Second choice for the SQLite connection string, used only when Create receives an empty
        /// one; if it is null, ApplicationParameter.Instance.ConnectionString is used instead.
        /// </summary>
        public static string ConnectionStringName { get; set; }

        public static MessengerDbContext Create(
            DbmsBackendType backendType = DbmsBackendType.Sqlite,
            string connectionString = "",
            bool fullLog = false)
        {
            switch (backendType)
            {
                case DbmsBackendType.Sqlite:
                    // The prefix removal is case-sensitive: "data source=app.db" becomes "app.db",
                    // while "Data Source=app.db" passes through unchanged.
                    return MessengerDbContext.SqliteContext(
                        (String.IsNullOrEmpty(connectionString) ? ConnectionStringName ?? ApplicationParameter.Instance.ConnectionString : connectionString).Replace("data source=", ""),
                        true);

                case DbmsBackendType.SqlServer:
                case DbmsBackendType.SqlServerLocalDb:
                case DbmsBackendType.MySql:
                    throw new NotSupportedException("backendType is not supported at the moment");

                default:
                    throw new ArgumentOutOfRangeException(nameof(backendType), backendType, null);
            }
        }

        public static bool HasMigrations()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                return context.HasMigrations();
            }
        }

        public static bool Migrate()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.Sqlite))
            {
                context.UpdateSchema();
            }
            // Always true once UpdateSchema returns; any failure reaches the caller as an
            // exception instead of a false result.
            return true;
        }
    }
}
