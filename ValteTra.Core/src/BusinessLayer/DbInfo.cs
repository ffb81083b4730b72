using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using Messenger.NetCore.Database;

namespace ValteTra.Core.BusinessLayer
{
    public static class DbInfo
    {
        /// <summary>
        /// VACUUM rebuilds the database file to give back free pages. It uses its own connection,
        /// built from connectionString.
        /// </summary>
        public static void VacuumDatabase(string connectionString, bool fromConsole)
        {
            var con = new Microsoft.Data.Sqlite.SqliteConnection(connectionString);
            con.Open();
            new Microsoft.Data.Sqlite.SqliteCommand("VACUUM", con).ExecuteNonQuery();
            con.Close();
        }

        public static IEnumerable<TableDescription> GetDatabseInformation(string connectionString)
        {
            var retVal = new List<TableDescription>();

            using (var connection = DbFluentModelFactory.Create(Messenger.IDatabaselayer.DbmsBackendType.SQLite, connectionString))
            {
                IEnumerable<dynamic> defTables = connection.CollectionFromSql("select Name, Sql from sqlite_master where type='table'", null);
                foreach (dynamic table in defTables)
                {
                    var tableDescription = new TableDescription
                    {
                        Columns = new List<TableColumnDescription>(),
                        Name = table.name,
                    };
                    retVal.Add(tableDescription);

                    string tableName = table.name;
                    var columns = connection.CollectionFromSql($"PRAGMA table_info('{(tableName ?? "").Replace("'", "''")}')", null)
                        .Cast<IDictionary<string, object>>()
                        .Select(item => (TableColumnDescription.FromDictionary(item)))
                        .ToList();
                    tableDescription.Columns = columns;
                }
            }

            return retVal;
        }
    }
}
