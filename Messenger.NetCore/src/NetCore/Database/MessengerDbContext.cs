using System.Data.Common;
using System.Linq;
using Messenger.NetCore.Database.Entities;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Logging;
using System.Data;
using Microsoft.EntityFrameworkCore.Diagnostics;
using System.Runtime.ExceptionServices;


namespace Messenger.NetCore.Database
{
    /// <summary>
    /// Provides access to Messenger Database
    /// </summary>
    public class MessengerDbContext : DbContext
    {
        /// <summary>
        /// Handed to each context built by SqliteContext; null leaves EF its own per-context logger
        /// factory, which is disposed with its context and so is never shared.
        /// </summary>
        protected static ILoggerFactory DebugLoggerFactory;
        private static readonly ILoggerFactory LoggerFactory;

        /// <summary>
        /// Database table for a Messenger:NET ApiAccess entity.
        /// </summary>
        public virtual DbSet<ApiAccess> ApiAccesses { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Configuration entity.
        /// </summary>
        public virtual DbSet<Configuration> Configurations { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Crontab entity.
        /// </summary>
        public virtual DbSet<Crontab> Crontabs { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Extuser entity.
        /// </summary>
        public virtual DbSet<Extuser> Extusers { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Inbound entity.
        /// </summary>
        public virtual DbSet<Inbound> Inbounds { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Log entity.
        /// </summary>
        public virtual DbSet<Log> Logs { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET MessageStates entity.
        /// </summary>
        public virtual DbSet<MessageStates> MessageStates { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Numberpool entity.
        /// </summary>
        public virtual DbSet<Numberpool> Numberpools { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Outbound entity.
        /// </summary>
        public virtual DbSet<Outbound> Outbounds { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Serverlist entity.
        /// </summary>
        public virtual DbSet<Serverlist> Serverlists { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Status entity.
        /// </summary>
        public virtual DbSet<Status> Statuses { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Task entity.
        /// </summary>
        public virtual DbSet<Task> Tasks { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Tmpexport entity.
        /// </summary>
        public virtual DbSet<Tmpexport> Tmpexports { get; set; }

        /// <summary>
        /// Database table for a Messenger:NET Inbox entity.
        /// </summary>
        public virtual DbSet<Inbox> Inboxes { get; set; }

        /// <summary>
        /// Creates a new instance of MessengerDbContext
        /// </summary>
        public MessengerDbContext(DbContextOptions options) : base(options)
        {
        }

        /// <summary>
        /// Applies any pending migrations for the context to the database. Will create the database if it does not already exist.
        /// </summary>
        public void Migrate()
        {
            Database.Migrate();
        }

        /// <summary>
        /// Checks whether databse has any pending migrations.
        /// </summary>
        public bool HasMigrations()
        {
            // Compares the migrations compiled into this assembly with those recorded in the
            // database's migrations history table. Returns true when any have not yet been
            // applied.
            return Database.GetPendingMigrations().Any();
        }

        /// <summary>
        /// Applies any pending migrations for the context to the database. Will create the database if it does not already exist.
        /// </summary>
        public void UpdateSchema()
        {
            // Migrate runs only when at least one migration is pending.
            if (HasMigrations())
                Migrate();
        }

        public DbParameter GetDbParameter(string name, object value)
        {
            // Builds a SQLite provider parameter, the type this context's raw SQL calls pass
            // through. The name must match the placeholder used in the SQL text.
            return new SqliteParameter(name, value);
        }

        public IDbConnection Connection => Database.GetDbConnection();

        /// <summary>
        /// Builds a context on the given SQLite file. With enableSensitiveLogging, parameter values
        /// and entity data appear in log output.
        /// </summary>
        public static MessengerDbContext SqliteContext(string databaseFile,bool enableSensitiveLogging=false)
        {
            DbContextOptionsBuilder builder = new DbContextOptionsBuilder();
            if (enableSensitiveLogging)
                builder.EnableSensitiveDataLogging();

            builder.UseLoggerFactory(DebugLoggerFactory);
                builder.UseSqlite("data source=" + databaseFile);
            return new MessengerDbContext(builder.Options);

        }

        /// <summary>
        /// These properties map to underscore-separated column names that the default mapping would
        /// not produce from their property names, e.g. BarcodeTypes to BARCODE_TYPES. Renaming one
        /// of these columns needs a matching change here.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Outbound>().Property(b => b.BarcodeTypes).HasColumnName("BARCODE_TYPES");
            modelBuilder.Entity<Outbound>().Property(b => b.HttpFileuploadFieldname).HasColumnName("HTTP_FILEUPLOAD_FIELDNAME");
            modelBuilder.Entity<Outbound>().Property(b => b.PrinterOrientation).HasColumnName("PRINTER_ORIENTATION");
            modelBuilder.Entity<Outbound>().Property(b => b.PrinterFormat).HasColumnName("PRINTER_FORMAT");
            modelBuilder.Entity<Outbound>().Property(b => b.PrinterPapersource).HasColumnName("PRINTER_PAPERSOURCE");
            modelBuilder.Entity<Outbound>().Property(b => b.FaFilename).HasColumnName("FA_FILENAME");
            modelBuilder.Entity<Outbound>().Property(b => b.LgFilename).HasColumnName("LG_FILENAME");
            modelBuilder.Entity<Inbound>().Property(b => b.HttpFileuploadFieldname).HasColumnName("HTTP_FILEUPLOAD_FIELDNAME");
            modelBuilder.Entity<Inbound>().Property(b => b.OnlyManually).HasColumnName("ONLY_MANUALLY");
            modelBuilder.Entity<Tmpexport>().Property(b => b.UniqueId).HasColumnName("UNIQUE_ID");
            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// Executes a raw SQL (non-select) query to the underlying database.
        /// </summary>
        public void ExecuteNonQuery(string sql, params DbParameter[] parameters)
        {
            // Parameters are passed through as given and are referenced by name in sql. The
            // affected-row count is discarded.
            Database.ExecuteSqlCommand(sql, parameters);
        }

        /// <summary>
        /// Executes a raw SQL (non-select) query to the underlying database.
        /// </summary>
        public void ExecuteNonQuery(string sql, params object[] parameters)
        {
            // Values fill the {0}, {1}, ... placeholders in sql and are sent as parameters, not
            // spliced into the text.
            Database.ExecuteSqlCommand(sql, parameters);
        }
    }
}
