/*
 * Brings the SQLite database schema up to date by applying an ordered list of named SQL migrations
 * and recording each applied name in the __EFMigrationsHistory table. UpdateConditions and
 * ExecuteUpdate read the same Migrations list and the same history table, so a migration counts as
 * done exactly when a row with its id exists there; changing an id makes that migration run again.
 * ExecuteUpdate first creates the history table if it is absent. It then runs each unrecorded
 * migration and writes its history row inside one transaction, and finally calls
 * DbFluentModelFactory.Migrate. The Extension helpers and CreateTableIfNotExists build table
 * definitions used inside the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValteTra.Core;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using Messenger.Forms;
using Messenger.Properties;
using Microsoft.Data.Sqlite;
using SqliteCommand = Microsoft.Data.Sqlite.SqliteCommand;
using SqliteConnection = Microsoft.Data.Sqlite.SqliteConnection;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// Update script whose pending check and work both hinge on the ids in Migrations; every SQL
    /// statement it runs goes through the connection string in
    /// Settings.Default.dlmConnectionString.
    /// </summary>
    public class UpdateDatabase : AUpdateScript
    {
        /// <summary>
        /// One named step: MigrationId is the key written to and looked up in the history table,
        /// and Queries are run in enumeration order inside a single transaction.
        /// </summary>
        private class Migration
        {
            public const string TableName = "__EFMigrationsHistory";

            public Migration(string id, IEnumerable<string> queries)
            {
                MigrationId = id;
                Queries = queries;
            }

            public string MigrationId { get; }

            public IEnumerable<string> Queries { get; }
        }

        /// <summary>
        /// Returns true only when table creation, every pending migration and
        /// DbFluentModelFactory.Migrate all finish; failures are logged with message and stack
        /// trace through the handler passed to Catchable.
        /// </summary>
        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("check tables");

            // A single connection is shared by the check, insert and query commands below, so all
            // transactions are opened on it.
            var conn = new SqliteConnection
            {
                ConnectionString = Settings.Default.dlmConnectionString
            };
            conn.Open();

            // Stays false unless the lambda reaches its last statement, so any exception on the
            // way leaves the method returning false.
            bool success = false;
            Extensions.Catchable(() =>
            {
                // Returns the table name when __EFMigrationsHistory exists and null otherwise; it
                // is run twice, before and after the creation attempt.
                var tableCheck = new SqliteCommand("select name from sqlite_master where type='table' and name='__EFMigrationsHistory'", conn);
                var migrationCheck = new SqliteCommand("select MigrationId from __EFMigrationsHistory where MigrationId = @MigrationId", conn);
                var insertMigration = new SqliteCommand("insert into __EFMigrationsHistory (MigrationId, ProductVersion) values (@MigrationId, @ProductVersion)", conn);

                // Parameters are declared once here and only have their values replaced later, so
                // the same commands can be reused for every migration.
                migrationCheck.Parameters.Add(new SqliteParameter("@MigrationId", DbType.String));

                insertMigration.Parameters.Add(new SqliteParameter("@MigrationId", DbType.String));
                insertMigration.Parameters.Add(new SqliteParameter("@ProductVersion", DbType.String));

                //if no migrations exists, create migration table and write initial version
                if (tableCheck.ExecuteScalar() == null)
                {
                    // Creating the history table and writing its first row share one transaction,
                    // so either both persist or neither does.
                    var transaction = conn.BeginTransaction();
                    WriteUpdateLog("begin transaction");

                    try
                    {
                        // The id "SchemaCreate" is not in the Migrations list, so its row only
                        // marks that the table was created here and is never looked up by the loop
                        // or by UpdateConditions. The single query is taken with FirstOrDefault.
                        var init = new Migration("SchemaCreate", new[] {"CREATE TABLE IF NOT EXISTS `__EFMigrationsHistory` ( `MigrationId` TEXT NOT NULL CONSTRAINT `PK___EFMigrationsHistory` PRIMARY KEY, `ProductVersion` TEXT NOT NULL )"});

                        var c = transaction.Connection.CreateCommand();
                        c.CommandText = init.Queries.FirstOrDefault();
                        c.ExecuteNonQuery();

                        insertMigration.Prepare();
                        insertMigration.Parameters["@MigrationId"].Value = init.MigrationId;
                        // ProductVersion is filled from
                        // Information.GetInformationalVersionOrDefault<Main>() because the column
                        // is declared NOT NULL.
                        insertMigration.Parameters["@ProductVersion"].Value = Information.GetInformationalVersionOrDefault<Main>();
                        // Enlisting the insert in the transaction makes the history row commit or
                        // roll back together with the CREATE TABLE above.
                        insertMigration.Transaction = transaction;

                        insertMigration.ExecuteNonQuery();

                        transaction.Commit();

                        WriteUpdateLog("commit");
                    }
                    catch (Exception e)
                    {
                        WriteUpdateLog(e.Source + ": " + e.Message);
                        WriteUpdateLog(e.StackTrace);
                        WriteUpdateLog("rollback");

                        // Undoes the partial creation and rethrows, so the migration loop below
                        // never runs on a database without a history table.
                        transaction.Rollback();
                        throw;
                    }
                }

                //if migration table migrations still does not exists.... I don't know
                if (tableCheck.ExecuteScalar() == null)
                {
                    throw new Exception("failed to create migration table");
                }

                // The statements are prepared once; inside the loop only the parameter values
                // change between migrations.
                migrationCheck.Prepare();
                insertMigration.Prepare();

                // Migrations is walked in list order, and each entry is checked and applied on its
                // own, so a later entry may rely on columns added by an earlier one.
                foreach (Migration migration in Migrations)
                {
                    migrationCheck.Parameters["@MigrationId"].Value = migration.MigrationId;

                    // The check selects the id itself: with no matching row ExecuteScalar gives
                    // null, "as string" keeps it null and the migration runs; a recorded id comes
                    // back as its non-empty text and the migration is skipped.
                    if (string.IsNullOrEmpty(migrationCheck.ExecuteScalar() as string))
                    {
                        // One transaction per migration, so if a later migration fails, earlier
                        // ones stay committed and recorded and the next run resumes at the first
                        // unrecorded id.
                        var transaction = conn.BeginTransaction();
                        WriteUpdateLog("begin transaction");

                        try
                        {
                            WriteUpdateLog($"run migration '{migration.MigrationId}'");

                            foreach (string query in migration.Queries)
                            {
                                try
                                {
                                    WriteUpdateLog($"execute: '{query}'");
                                    // Each query runs on the migration's transaction, so its
                                    // effect is kept or discarded by the commit or rollback below.
                                    var command = new SqliteCommand(query, conn, transaction);
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception e)
                                {
                                    //Silently ignore errors resulting from query duplication
                                    string msg = e.Message.ToLowerInvariant();
                                    // An error whose message contains this phrase is swallowed,
                                    // and the migration is still recorded as applied. This lets
                                    // re-adding an existing column pass. On a new database,
                                    // InitialCreate already creates LOG.LOGGER, so
                                    // "AddLoggerToLogTable" fails with "duplicate column name:
                                    // LOGGER" and is recorded anyway. Any other error rolls back
                                    // the whole migration.
                                    if (!new[] { "duplicate column name" }.Any(x => msg.Contains(x)))
                                    {
                                        throw;
                                    }
                                }
                            }

                            // The history row is written only after every query of this migration
                            // ran or was let through by the duplicate-column rule, and in the same
                            // transaction as those queries.
                            insertMigration.Parameters["@MigrationId"].Value = migration.MigrationId;
                            insertMigration.Parameters["@ProductVersion"].Value = Information.GetInformationalVersionOrDefault<Main>();
                            insertMigration.Transaction = transaction;

                            insertMigration.ExecuteNonQuery();

                            transaction.Commit();

                            WriteUpdateLog("commit");
                        }
                        catch (Exception e)
                        {
                            // Rolls back both the queries and the history row of this migration,
                            // then rethrows, which stops the loop before any later migration.
                            if (transaction != null)
                            {
                                transaction.Rollback();
                                WriteUpdateLog("rollback");
                            }

                            throw;
                        }
                    }
                }

                // Reached only after every listed migration is recorded or skipped; any earlier
                // exception skips this call and leaves success false.
                DbFluentModelFactory.Migrate();
                success = true;

            }, exception => WriteUpdateLog($"Failed to execute migrations: '{exception.Message}'{Environment.NewLine}{exception.StackTrace}"));

            // The connection is closed once Catchable returns, and the return value reports
            // whether the migration lambda ran to its end.
            conn.Close();

            return success;
        }

        /// <summary>
        /// Reports work as pending in three cases: DbFluentModelFactory.HasMigrations returns true,
        /// the history table does not exist, or some id in Migrations has no history row. An
        /// exception from HasMigrations is logged and the SQLite check is used instead; exceptions
        /// from that check are not caught here.
        /// </summary>
        public override bool UpdateConditions()
        {
            try
            {
                if (DbFluentModelFactory.HasMigrations())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                WriteUpdateLog(e.Source + ": " + e.Message);
                WriteUpdateLog(e.StackTrace);
            }

            using (var conn = new SqliteConnection { ConnectionString = Settings.Default.dlmConnectionString})
            {
                conn.Open();

                try
                {
                    var cmd = new SqliteCommand("select name from sqlite_master where type='table' and name='__EFMigrationsHistory'", conn);
                    // Without the history table nothing can be recorded yet, so every migration
                    // counts as pending.
                    if (cmd.ExecuteScalar() == null)
                    {
                        return true;
                    }

                    // Any stops at the first pending migration; each check builds its own command
                    // with the id bound as a parameter.
                    return Migrations.Any(migration =>
                    {
                        var migrationCheck = new SqliteCommand("select count(*) from __EFMigrationsHistory where MigrationId = @MigrationId", conn);
                        migrationCheck.Parameters.AddWithValue("@MigrationId", migration.MigrationId);
                        // count(*) comes back as a boxed long, which "as long?" unboxes; a count
                        // of 0 is below 1L and marks the migration pending. Example: if rows exist
                        // up to "20171126103722_Inbox Trackable", then
                        // "20200129155311_Enable-Active-Flag" counts 0 and Any returns true. A
                        // null from the cast compares false.
                        return (migrationCheck.ExecuteScalar() as long?) < 1L;
                    });
                }
                finally
                {
                    conn.Close();
                } 
            }
        }

        /// <summary>
        /// A new list is built on each access and read in order by both update methods, so new
        /// steps go at the end with an id not used before. InitialCreate uses IF NOT EXISTS, so it
        /// also passes where the tables already exist. Later ALTER statements repeat columns
        /// InitialCreate already creates, such as INBOX.FileNameOrigin and STATUS.FileCounterDaily,
        /// and rely on the duplicate-column rule. "20171118175203_EF7 Initial" runs after the
        /// history table exists, so only its row is written. "Enable-Active-Flag" sets IsActive to
        /// 1 on every row of the twelve tables that earlier steps gave that column.
        /// </summary>
        private static IEnumerable<Migration> Migrations =>
            new List<Migration>
            {
                new Migration("InitialCreate", new[]
                {
                    @"CREATE TABLE IF NOT EXISTS [CRONTAB] (
                                [CRONID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [MINUTE] text NOT NULL,
                                [HOUR] text NOT NULL,
                                [DAY] text NOT NULL,
                                [MONTH] text NOT NULL,
                                [DAYOFWEEK] text NOT NULL,
                                [COMMAND] text NOT NULL,
                                [COMMANDARGS] text NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [INBOUND] (
                                [INBOUNDID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [NAME] text NOT NULL,
                                [WAY] text NOT NULL,
                                [KEYRING] text NOT NULL,
                                [PATH] text NOT NULL,
                                [PRINTER] text NOT NULL,
                                [SERVER] text NOT NULL,
                                [PORT] text NOT NULL,
                                [MESSAGETYPE] text NOT NULL,
                                [USER] text NOT NULL,
                                [PASSWORD] text NOT NULL,
                                [EXTENSION] text NOT NULL,
                                [WARD] text NOT NULL,
                                [INSTITUTE] text NOT NULL,
                                [FILLINBOX] text NOT NULL,
                                [INBOUNDNAME] text NOT NULL,
                                [SSL] text NOT NULL,
                                [HTTP_FILEUPLOAD_FIELDNAME] text NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [INBOX] (
                                [IBID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [IsPato] integer NOT NULL,
                                [Readed] integer NOT NULL,
                                [Attachments] integer NOT NULL,
                                [ID] integer NOT NULL DEFAULT 0,
                                [Header] text NOT NULL DEFAULT '',
                                [FileName] text NOT NULL DEFAULT '',
                                [Sender] text NOT NULL DEFAULT '',
                                [Priority] text NOT NULL DEFAULT '',
                                [Name] text NOT NULL DEFAULT '',
                                [PatientSex] text NOT NULL DEFAULT '',
                                [InDate] datetime NOT NULL,
                                [Ordernumber] text NOT NULL DEFAULT '',
                                [OrdernumberExtern] text NOT NULL DEFAULT '',
                                [Birthday] datetime NOT NULL,
                                [Labfl] text NOT NULL DEFAULT '',
                                [Sex] text NOT NULL DEFAULT '',
                                [Subject] text NOT NULL DEFAULT '',
                                [FileNameOrigin] text NOT NULL DEFAULT ''
                            );",
                    @"CREATE TABLE IF NOT EXISTS [LOG] (
                                [LOGID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [DATE] datetime NOT NULL,
                                [MODUL] text NOT NULL,
                                [TEXT] text NOT NULL,
                                [LOGGER] VARCHAR(255),
                                [TYPE] text NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [OUTBOUND] (
                                [INBOUNDID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [NAME] text NOT NULL,
                                [WAY] text NOT NULL,
                                [KEYRING] text NOT NULL,
                                [PATH] text NOT NULL,
                                [PRINTER] text NOT NULL,
                                [SERVER] text NOT NULL,
                                [PORT] text NOT NULL,
                                [MESSAGETYPE] text NOT NULL,
                                [USER] text NOT NULL,
                                [PASSWORD] text NOT NULL,
                                [EXTENSION] text NOT NULL,
                                [WARD] text NOT NULL,
                                [INSTITUTE] text NOT NULL,
                                [FILLINBOX] text NOT NULL,
                                [INBOUNDNAME] text NOT NULL,
                                [SSL] text NOT NULL,
                                [HTTP_FILEUPLOAD_FIELDNAME] text NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [TMPEXPORT] (
                                [TMPQUEID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [OUTBOUNDID] integer NOT NULL,
                                [FILENAME] text NOT NULL,
                                [CONTENTB64] text NOT NULL,
                                [UNIQUE_ID] text NOT NULL,
                                [INDATE] datetime NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [CONFIGURATION] (
                                [CONFIGID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [NAME] text NOT NULL,
                                [VALUE] text NOT NULL,
                                [DATATYPE] text NOT NULL,
                                [WORKSTATION] text NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [NUMBERPOOL] (
                                [NUMID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [NAME] text NOT NULL,
                                [MIN] int NOT NULL,
                                [MAX] int NOT NULL,
                                [CURRENTID] int NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [SERVERLIST] (
                                [SERVERID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [HOSTNAME] text NOT NULL,
                                [TYPE] text NOT NULL,
                                [PORT] integer NOT NULL,
                                [CLIENTCERTIFICATE] text NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [EXTUSER] (
                                [EXTUSERID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [NAME] text,
                                [EMAIL] text NOT NULL UNIQUE,
                                [COMMENT] text,
                                [PASSPHRASE] text NOT NULL,
                                [SENDERSHORT] text,
                                [WARDSHORT] text,
                                [PUBLICKEY] text NOT NULL,
                                [PRIVATEKEY] text
                            );",
                    @"CREATE TABLE IF NOT EXISTS [MESSAGESTATES] (
                                [MSGID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                                [PREVENT] BOOLEAN,
                                [VIEWCOUNT] integer NOT NULL
                            );",
                    @"CREATE TABLE IF NOT EXISTS [STATUS] (
                                StatusId INTEGER PRIMARY KEY AUTOINCREMENT,
                                ItemId TEXT,
                                Type TEXT,
                                Message TEXT,
                                Created DATETIME DEFAULT 'CURRENT_TIMESTAMP' ,
                                Changed DATETIME,
                                HasError BOOLEAN,
                                LastError TEXT,
                                FileCounter BIGINT NOT NULL,
                                FileCounterDaily BIGINT NOT NULL
                            )",
                    CreateTableIfNotExists("TASK",
                        "Id".Pk("INTEGER").Ai(),
                        "Created".Dt(),
                        "Changed".Dt(),
                        "IsActive".Bool(),
                        "Type TEXT".Nn(),
                        "Message".Nn(),
                        "Done".Bool()
                    ),
                    "CREATE TABLE IF NOT EXISTS [APIACCESS] ([AaId] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL UNIQUE, [Username] TEXT, [Password] TEXT, [ApiKey] TEXT UNIQUE, [ShowInboundList] TEXT)"
                }),
                new Migration("AddLoggerToLogTable", new []{ "ALTER TABLE \"LOG\" ADD \"LOGGER\" VARCHAR(255)" }),
                new Migration("AddNewColumnsToTables", new []
                {
                    "ALTER TABLE \"OUTBOUND\" ADD COLUMN [OVERWRITE] text NOT NULL DEFAULT 'False'",
                    "ALTER TABLE \"INBOX\" ADD COLUMN [FileNameOrigin] text NOT NULL DEFAULT ''",
                    "ALTER TABLE \"INBOX\" ADD COLUMN [InboundName] text NOT NULL DEFAULT ''",
                    "ALTER TABLE \"OUTBOUND\" ADD \"PRINTER_ORIENTATION\" TEXT",
                    "ALTER TABLE \"OUTBOUND\" ADD \"PRINTER_FORMAT\" TEXT",
                    "ALTER TABLE \"OUTBOUND\" ADD \"PRINTER_PAPERSOURCE\" TEXT",
                    "ALTER TABLE \"INBOUND\" ADD \"ONLY_MANUALLY\" TEXT;",
                    "ALTER TABLE \"OUTBOUND\" ADD \"MERGEPATH\" TEXT;",
                    "ALTER TABLE \"OUTBOUND\" ADD \"FA_FILENAME\" TEXT;",
                    "ALTER TABLE \"OUTBOUND\" ADD \"LG_FILENAME\" TEXT;",
                    "ALTER TABLE \"EXTUSER\" ADD \"OWN\" BOOLEAN;",
                    "ALTER TABLE \"OUTBOUND\" ADD \"BARCODE_TYPES\" TEXT;",
                    "ALTER TABLE \"INBOX\" ADD \"FileContent\" BLOB;",
                    "ALTER TABLE \"STATUS\" ADD \"FileCounterDaily\" BIGINT NOT NULL DEFAULT 0;",
                    "ALTER TABLE \"LOG\" ADD \"Import\" TEXT;",
                    "ALTER TABLE \"LOG\" ADD \"Export\" TEXT;",
                }),
                new Migration("AddWorkstationFlagToConfiguration", new []
                {
                    "ALTER TABLE CONFIGURATION ADD COLUMN WsParameter BOOL NOT NULL DEFAULT 0",
                    "UPDATE CONFIGURATION SET WsParameter = 1 where WORKSTATION != 'MASTER' COLLATE NOCASE",
                }),
                new Migration("20171118175203_EF7 Initial", new[]
                {
                    "CREATE TABLE IF NOT EXISTS \"__EFMigrationsHistory\" (\"MigrationId\" TEXT NOT NULL CONSTRAINT \"PK___EFMigrationsHistory\" PRIMARY KEY,\"ProductVersion\" TEXT NOT NULL);",
                }),
                new Migration("20171118175308_Trackable Entities", new[]
                {
                    "ALTER TABLE \"TMPEXPORT\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"TMPEXPORT\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"TMPEXPORT\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"STATUS\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"SERVERLIST\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"SERVERLIST\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"SERVERLIST\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"OUTBOUND\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"OUTBOUND\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"OUTBOUND\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"NUMBERPOOL\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"NUMBERPOOL\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"NUMBERPOOL\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"MESSAGESTATES\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"MESSAGESTATES\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"MESSAGESTATES\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"INBOUND\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"INBOUND\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"INBOUND\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"EXTUSER\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"EXTUSER\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"EXTUSER\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"CRONTAB\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"CRONTAB\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"CRONTAB\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                    "ALTER TABLE \"APIACCESS\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"APIACCESS\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"APIACCESS\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                }),
                new Migration("20171118203459_ConfigurationExtended", new[]
                {
                    "ALTER TABLE \"CONFIGURATION\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"CONFIGURATION\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"CONFIGURATION\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                }),
                new Migration("20171126103722_Inbox Trackable", new[]
                {
                    "ALTER TABLE \"INBOX\" ADD \"Changed\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"INBOX\" ADD \"Created\" TEXT NOT NULL DEFAULT '0001-01-01 00:00:00';",
                    "ALTER TABLE \"INBOX\" ADD \"IsActive\" INTEGER NOT NULL DEFAULT 1;",
                }),
                new Migration("20200129155311_Enable-Active-Flag", new[]
                {
                    "update APIACCESS set IsActive=1",
                    "update CONFIGURATION set IsActive=1",
                    "update CRONTAB set IsActive=1",
                    "update EXTUSER set IsActive=1",
                    "update INBOUND set IsActive=1",
                    "update INBOX set IsActive=1",
                    "update MESSAGESTATES set IsActive=1",
                    "update NUMBERPOOL set IsActive=1",
                    "update OUTBOUND set IsActive=1",
                    "update SERVERLIST set IsActive=1",
                    "update STATUS set IsActive=1",
                    "update TMPEXPORT set IsActive=1",
                }),
            };

        /// <summary>
        /// Joins the column definitions with ", " inside brackets after the bracketed name. For
        /// TASK this yields "CREATE TABLE IF NOT EXISTS [TASK] (Id INTEGER PRIMARY KEY
        /// AUTOINCREMENT, Created DATETIME, Changed DATETIME, IsActive BOOL, Type TEXT NOT NULL,
        /// Message NOT NULL, Done BOOL);". Column order in the result follows argument order.
        /// </summary>
        private static string CreateTableIfNotExists(string tablename, params string[] columns)
        {
            return $"CREATE TABLE IF NOT EXISTS [{tablename}] ({string.Join(", ", columns)});";
        }

        public override string GetScriptDescription()
        {
            return "Datenbankstrukturen aktualisieren";
        }
    }

    /// <summary>
    /// Each helper appends one SQL fragment after a space and returns the new text, so chained
    /// calls emit fragments in call order. Nn adds only the constraint: "Type TEXT".Nn() keeps the
    /// type written in the string, while "Message".Nn() gives a column with no declared type.
    /// </summary>
    static class Extension
    {
        public static string Nn(this string name)
        {
            return name + " NOT NULL";
        }

        public static string Bool(this string name)
        {
            return name + " BOOL";
        }

        public static string Dt(this string name)
        {
            return name + " DATETIME";
        }

        /// <summary>
        /// Without a type argument, "Id".Pk() gives "Id INTEGER PRIMARY KEY"; Ai is chained after
        /// it so AUTOINCREMENT follows PRIMARY KEY.
        /// </summary>
        public static string Pk(this string name, string type = "INTEGER")
        {
            return name + " " + type + " PRIMARY KEY";
        }

        public static string Ai(this string name)
        {
            return name + " AUTOINCREMENT";
        }
    }
}
