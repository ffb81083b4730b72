/*
 * Adds a nullable string column named Semaphore to the OUTBOUND table and removes it again on
 * rollback. Up and Down are exact inverses over that single column. BuildTargetModel records the
 * whole entity model as it stands once the column exists, so Entity Framework Core can compare
 * against it when the next migration is created. The Outbound entry there is the only one that
 * includes Semaphore. Every other table is described unchanged, so the snapshot matches the full
 * schema and not just the new column.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Messenger.NetCore.Database;

namespace Messenger.NetCore.Database.Migrations
{
    /// <summary>
    /// Ties this migration to MessengerDbContext, so the migration tools apply it only for that
    /// context when a project holds more than one context.
    /// </summary>
    [DbContext(typeof(MessengerDbContext))]
    [Migration("20241210085335_add semaphore to outbound")]
    public class addsemaphoretooutbound : Migration
    {
        /// <summary>
        /// Runs when the database is moved forward past this migration. It only alters the schema:
        /// no existing OUTBOUND row is read or rewritten.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column allows NULL, rows already in OUTBOUND get NULL here and need no
            // default value. The name must match the Semaphore property in the Outbound snapshot
            // entry below, which has no HasColumnName and so maps to a column of the same name.
            migrationBuilder.AddColumn<string>(
                name: "Semaphore",
                table: "OUTBOUND",
                nullable: true);
        }

        /// <summary>
        /// Runs when the database is rolled back to the migration before this one, undoing exactly
        /// what Up added.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any Semaphore values stored since Up ran; a later Up
            // brings the column back empty, with every row NULL.
            migrationBuilder.DropColumn(
                name: "Semaphore",
                table: "OUTBOUND");
        }

        /// <summary>
        /// Describes the complete model after this migration. Entity types are named by string
        /// here, so the snapshot does not depend on the entity classes keeping the same shape.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // ReSharper disable InconsistentNaming
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // Properties without HasColumnName map by convention to a column of the same name.
            // APIACCESS therefore has columns such as Aaid and Apikey in mixed case.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.ApiAccess", b =>
            {
                // An int key marked ValueGeneratedOnAdd gets its value from the database on
                // insert, so new rows are saved without setting Aaid.
                b.Property<int>("Aaid")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Apikey");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<bool>("IsActive");

                b.Property<string>("Password");

                b.Property<string>("Showinboundlist");

                b.Property<string>("Username");

                b.HasKey("Aaid");

                b.ToTable("APIACCESS");
            });

            // Unlike ApiAccess, most CONFIGURATION columns are renamed to upper case with
            // HasColumnName; Changed, Created and IsActive keep their property names.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Configuration", b =>
            {
                b.Property<int>("Configid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("CONFIGID");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<string>("Datatype")
                    .HasColumnName("DATATYPE");

                b.Property<bool>("IsActive");

                b.Property<string>("Name")
                    .HasColumnName("NAME");

                b.Property<string>("Value")
                    .HasColumnName("VALUE");

                b.Property<string>("Workstation")
                    .HasColumnName("WORKSTATION");

                b.HasKey("Configid");

                b.ToTable("CONFIGURATION");
            });

            // The schedule fields Minute, Hour, Day, Month and Dayofweek are all strings, so the
            // model puts no numeric range on them.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Crontab", b =>
            {
                b.Property<int>("Cronid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("CRONID");

                b.Property<DateTime>("Changed");

                b.Property<string>("Command")
                    .HasColumnName("COMMAND");

                b.Property<string>("Commandargs")
                    .HasColumnName("COMMANDARGS");

                b.Property<DateTime>("Created");

                b.Property<string>("Day")
                    .HasColumnName("DAY");

                b.Property<string>("Dayofweek")
                    .HasColumnName("DAYOFWEEK");

                b.Property<string>("Hour")
                    .HasColumnName("HOUR");

                b.Property<bool>("IsActive");

                b.Property<string>("Minute")
                    .HasColumnName("MINUTE");

                b.Property<string>("Month")
                    .HasColumnName("MONTH");

                b.HasKey("Cronid");

                b.ToTable("CRONTAB");
            });

            // The key columns Privatekey, Publickey and Passphrase are plain nullable strings,
            // with no length limit set in the model.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Extuser", b =>
            {
                b.Property<int>("Extuserid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("EXTUSERID");

                b.Property<DateTime>("Changed");

                b.Property<string>("Comment")
                    .HasColumnName("COMMENT");

                b.Property<DateTime>("Created");

                b.Property<string>("Email")
                    .HasColumnName("EMAIL");

                b.Property<bool>("IsActive");

                b.Property<string>("Name")
                    .HasColumnName("NAME");

                // Own is a nullable bool, so the OWN column accepts NULL as well as true and
                // false; the non-nullable bools such as IsActive do not.
                b.Property<bool?>("Own")
                    .HasColumnName("OWN");

                b.Property<string>("Passphrase")
                    .HasColumnName("PASSPHRASE");

                b.Property<string>("Privatekey")
                    .HasColumnName("PRIVATEKEY");

                b.Property<string>("Publickey")
                    .HasColumnName("PUBLICKEY");

                b.Property<string>("Sendershort")
                    .HasColumnName("SENDERSHORT");

                b.Property<string>("Wardshort")
                    .HasColumnName("WARDSHORT");

                b.HasKey("Extuserid");

                b.ToTable("EXTUSER");
            });

            // INBOUND maps every property except Changed, Created and IsActive to an upper-case
            // column; HttpFileuploadFieldname, for example, becomes HTTP_FILEUPLOAD_FIELDNAME.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbound", b =>
            {
                b.Property<int>("Inboundid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("INBOUNDID");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<string>("Extension")
                    .HasColumnName("EXTENSION");

                b.Property<string>("Fillinbox")
                    .HasColumnName("FILLINBOX");

                b.Property<string>("HttpFileuploadFieldname")
                    .HasColumnName("HTTP_FILEUPLOAD_FIELDNAME");

                b.Property<string>("Inboundname")
                    .HasColumnName("INBOUNDNAME");

                b.Property<string>("Institute")
                    .HasColumnName("INSTITUTE");

                b.Property<bool>("IsActive");

                b.Property<string>("Keyring")
                    .HasColumnName("KEYRING");

                b.Property<string>("Messagetype")
                    .HasColumnName("MESSAGETYPE");

                b.Property<string>("Name")
                    .HasColumnName("NAME");

                b.Property<string>("OnlyManually")
                    .HasColumnName("ONLY_MANUALLY");

                b.Property<string>("Password")
                    .HasColumnName("PASSWORD");

                b.Property<string>("Path")
                    .HasColumnName("PATH");

                b.Property<string>("Port")
                    .HasColumnName("PORT");

                b.Property<string>("Printer")
                    .HasColumnName("PRINTER");

                b.Property<string>("Server")
                    .HasColumnName("SERVER");

                b.Property<string>("Ssl")
                    .HasColumnName("SSL");

                b.Property<string>("User")
                    .HasColumnName("USER");

                b.Property<string>("Ward")
                    .HasColumnName("WARD");

                b.Property<string>("Way")
                    .HasColumnName("WAY");

                b.HasKey("Inboundid");

                b.ToTable("INBOUND");
            });

            // INBOX uses no HasColumnName at all, so each column keeps its exact property name.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbox", b =>
            {
                b.Property<int>("Ibid")
                    .ValueGeneratedOnAdd();

                b.Property<int>("Attachments");

                b.Property<DateTime>("Birthday");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                // Filecontent is a byte array, so file bodies sit in the row as binary. Tmpexport
                // below holds its content as a string instead.
                b.Property<byte[]>("Filecontent");

                b.Property<string>("Filename");

                b.Property<string>("Filenameorigin");

                b.Property<string>("Header");

                b.Property<int>("Id");

                b.Property<string>("Inboundname");

                b.Property<DateTime>("Indate");

                b.Property<bool>("IsActive");

                b.Property<int>("Ispato");

                b.Property<string>("Labfl");

                b.Property<string>("Name");

                b.Property<string>("Ordernumber");

                b.Property<string>("Ordernumberextern");

                b.Property<string>("Patientsex");

                b.Property<string>("Priority");

                b.Property<int>("Readed");

                b.Property<string>("Sender");

                b.Property<string>("Sex");

                b.Property<string>("Subject");

                b.HasKey("Ibid");

                b.ToTable("INBOX");
            });

            // This table is named Log in mixed case, unlike the upper-case names of the other
            // tables; the name must match the real table exactly.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Log", b =>
            {
                b.Property<int>("Logid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Date");

                b.Property<string>("Export");

                b.Property<string>("Import");

                b.Property<string>("Logger");

                b.Property<string>("Modul");

                b.Property<string>("Text");

                b.Property<string>("Type");

                b.HasKey("Logid");

                b.ToTable("Log");
            });

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.MessageStates", b =>
            {
                b.Property<int>("MsgId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<bool>("IsActive");

                b.Property<bool>("Prevent");

                b.Property<int>("ViewCount");

                b.HasKey("MsgId");

                b.ToTable("MESSAGESTATES");
            });

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Numberpool", b =>
            {
                b.Property<int>("Numid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                // Currentid, Max and Min are nullable longs, so a NUMBERPOOL row can exist with
                // any of these bounds unset.
                b.Property<long?>("Currentid");

                b.Property<bool>("IsActive");

                b.Property<long?>("Max");

                b.Property<long?>("Min");

                b.Property<string>("Name");

                b.HasKey("Numid");

                b.ToTable("NUMBERPOOL");
            });

            // OUTBOUND mixes both styles: only the underscore names such as BARCODE_TYPES,
            // FA_FILENAME and the PRINTER_ columns are renamed, while the rest keep their property
            // names.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Outbound", b =>
            {
                // The OUTBOUND key property is named Inboundid, and HasKey below refers to that
                // same name; renaming one without the other would break the model.
                b.Property<int>("Inboundid")
                    .ValueGeneratedOnAdd();

                b.Property<string>("BarcodeTypes")
                    .HasColumnName("BARCODE_TYPES");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<string>("Extension");

                b.Property<string>("FaFilename")
                    .HasColumnName("FA_FILENAME");

                b.Property<string>("Fillinbox");

                b.Property<string>("HttpFileuploadFieldname")
                    .HasColumnName("HTTP_FILEUPLOAD_FIELDNAME");

                b.Property<string>("Inboundname");

                b.Property<string>("Institute");

                b.Property<bool>("IsActive");

                b.Property<string>("Keyring");

                b.Property<string>("LgFilename")
                    .HasColumnName("LG_FILENAME");

                b.Property<string>("Mergepath");

                b.Property<string>("Messagetype");

                b.Property<string>("Name");

                b.Property<string>("Overwrite");

                b.Property<string>("Password");

                b.Property<string>("Path");

                b.Property<string>("Port");

                b.Property<string>("Printer");

                b.Property<string>("PrinterFormat")
                    .HasColumnName("PRINTER_FORMAT");

                b.Property<string>("PrinterOrientation")
                    .HasColumnName("PRINTER_ORIENTATION");

                b.Property<string>("PrinterPapersource")
                    .HasColumnName("PRINTER_PAPERSOURCE");

                // This is the property whose column Up adds. Declared as string, it is nullable,
                // which matches nullable: true in Up.
                b.Property<string>("Semaphore");

                b.Property<string>("Server");

                b.Property<string>("Ssl");

                b.Property<string>("User");

                b.Property<string>("Ward");

                b.Property<string>("Way");

                // Only Inboundid forms the key; no other OUTBOUND column is marked unique or
                // indexed in this model.
                b.HasKey("Inboundid");

                b.ToTable("OUTBOUND");
            });

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Serverlist", b =>
            {
                b.Property<int>("Serverid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<string>("Clientcertificate");

                b.Property<DateTime>("Created");

                b.Property<string>("Hostname");

                b.Property<bool>("IsActive");

                // Port here is an int, while INBOUND and OUTBOUND keep Port as a string.
                b.Property<int>("Port");

                b.Property<string>("Type");

                b.HasKey("Serverid");

                b.ToTable("SERVERLIST");
            });

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Status", b =>
            {
                b.Property<int>("StatusId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                // FileCounter and FileCounterDaily are non-nullable longs, so every STATUS row
                // must carry a value for both.
                b.Property<long>("FileCounter");

                b.Property<long>("FileCounterDaily");

                b.Property<bool>("HasError");

                b.Property<bool>("IsActive");

                b.Property<string>("ItemId");

                b.Property<string>("LastError");

                b.Property<string>("Message");

                b.Property<string>("Type");

                b.HasKey("StatusId");

                b.ToTable("STATUS");
            });

            // Named by string as Messenger.NetCore.Database.Entities.Task, this entry maps to the
            // TASK table with an int key called Id.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Task", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<bool>("Done");

                b.Property<bool>("IsActive");

                b.Property<string>("Message");

                b.Property<string>("Type");

                b.HasKey("Id");

                b.ToTable("TASK");
            });

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Tmpexport", b =>
            {
                b.Property<int>("Tmpqueid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<string>("Contentb64");

                b.Property<DateTime>("Created");

                b.Property<string>("Filename");

                b.Property<DateTime>("Indate");

                b.Property<bool>("IsActive");

                b.Property<int>("Outboundid");

                // UniqueId is the only renamed column in TMPEXPORT; Outboundid is a plain int with
                // no foreign key set, so the model does not enforce a link to OUTBOUND rows.
                b.Property<string>("UniqueId")
                    .HasColumnName("UNIQUE_ID");

                b.HasKey("Tmpqueid");

                // Being the last entry, TMPEXPORT ends the snapshot; every table the context maps
                // appears once above.
                b.ToTable("TMPEXPORT");
            });
        }
    }
}
