/*
 * Adds a nullable text column named Options to the OUTBOUND table and can remove it again, as one
 * step in the Entity Framework Core migration chain of MessengerDbContext. Up applies the change
 * and Down reverses it. BuildTargetModel describes every entity, column, key and table name of the
 * model as it stands once Up has run. Entity Framework reads that description from the migration;
 * it does not take it from the live entity classes. So the Options property declared on Outbound
 * further down must keep matching the column that Up creates.
 */
using Messenger.NetCore.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Messenger.NetCore.Database.Migrations
{
    /// <summary>
    /// Binds this migration to MessengerDbContext, so migration commands run against that context
    /// pick it up and leave other contexts alone.
    /// </summary>
    [DbContext(typeof(MessengerDbContext))]
    [Migration("20250220100014_add OutboundOptions")]
    public class addOutboundOptions : Migration
    {
        /// <summary>
        /// Runs when the database is updated to or past this migration; existing OUTBOUND rows keep
        /// their data and get NULL in the new column.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // nullable: true is what lets this column be added to a table that already has rows
            // without supplying a default value. The column name matches the Options property on
            // the Outbound entity, which has no HasColumnName, so the two line up by name.
            migrationBuilder.AddColumn<string>(
                name: "Options",
                table: "OUTBOUND",
                nullable: true);
        }
        /// <summary>
        /// Runs when the database is rolled back to a migration before this one, undoing exactly
        /// what Up added.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in Options, so a rollback followed
            // by a reapply brings the column back empty.
            migrationBuilder.DropColumn(
                name: "Options",
                table: "OUTBOUND");
        }

        /// <summary>
        /// Builds the full model snapshot as of this migration, using entity names as strings
        /// rather than CLR types so later changes to the entity classes do not alter what this
        /// migration describes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the tooling version that produced this model; it is metadata only and
            // creates nothing in the database.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // Properties with no HasColumnName map to columns named exactly like the property, so
            // Apikey here lives in a column called Apikey.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.ApiAccess", b =>
                {
                    // ValueGeneratedOnAdd lets the database assign the key on insert, so new rows
                    // are saved without setting Aaid.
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

            // In this entity every property except the audit fields and IsActive gets an explicit
            // upper-case column name, while Changed, Created and IsActive keep their property
            // names as column names.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Configuration", b =>
                {
                    // The key property Configid is stored in the column CONFIGID; queries in code
                    // use the property name and the mapping supplies the column.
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

            // The schedule parts Minute, Hour, Day, Month and Dayofweek are all stored as strings,
            // so the model itself places no numeric range on them.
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

            // Non-nullable value types such as DateTime and bool become required columns, while
            // string properties stay optional.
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

                    // Own is a nullable bool, so the OWN column can hold NULL as well as true or
                    // false, unlike the required IsActive beside it.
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

            // The key Inboundid is mapped to INBOUNDID, and every other property except the audit
            // fields and IsActive also carries an upper-case column name such as
            // HTTP_FILEUPLOAD_FIELDNAME.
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

            // None of these properties has a column override, so the INBOX columns carry the
            // property names unchanged.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbox", b =>
                {
                    b.Property<int>("Ibid")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Attachments");

                    b.Property<DateTime>("Birthday");

                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    // A byte array maps to a binary column and, being a reference type, is
                    // optional.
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

            // Unlike the other tables, this one has no Created, Changed or IsActive fields; Date
            // is its only timestamp.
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

                    // ToTable sets the exact table name, so this table is named in mixed case
                    // rather than upper case like the others.
                    b.ToTable("Log");
                });

            // Prevent and ViewCount are required, so every row stores a value for both.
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

            // Min, Max and Currentid are declared as nullable long, so each may be NULL in a
            // stored row.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Numberpool", b =>
                {
                    b.Property<int>("Numid")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    // Because Currentid is long?, code reading it has to handle a missing value.
                    b.Property<long?>("Currentid");

                    b.Property<bool>("IsActive");

                    b.Property<long?>("Max");

                    b.Property<long?>("Min");

                    b.Property<string>("Name");

                    b.HasKey("Numid");

                    b.ToTable("NUMBERPOOL");
                });

            // This is the entity whose table Up alters; its declaration here already contains
            // Options, so the model and the schema agree after Up.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Outbound", b =>
                {
                    // The key property of Outbound is named Inboundid as it stands; it is
                    // generated on insert and serves as the OUTBOUND primary key.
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

                    // Options declares no column name and no nullability override, which matches
                    // the nullable Options column added in Up.
                    b.Property<string>("Options");

                    b.Property<string>("Overwrite");

                    b.Property<string>("Password");

                    b.Property<string>("Path");

                    b.Property<string>("Port");

                    b.Property<string>("Printer");

                    // The three printer settings use underscore column names, while nearby
                    // properties such as Printer and Semaphore keep their own names as columns.
                    b.Property<string>("PrinterFormat")
                        .HasColumnName("PRINTER_FORMAT");

                    b.Property<string>("PrinterOrientation")
                        .HasColumnName("PRINTER_ORIENTATION");

                    b.Property<string>("PrinterPapersource")
                        .HasColumnName("PRINTER_PAPERSOURCE");

                    b.Property<string>("Semaphore");

                    b.Property<string>("Server");

                    b.Property<string>("Ssl");

                    b.Property<string>("User");

                    b.Property<string>("Ward");

                    b.Property<string>("Way");

                    b.HasKey("Inboundid");

                    b.ToTable("OUTBOUND");
                });

            // Port here is a required int, whereas the Port fields on Inbound and Outbound are
            // optional strings.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Serverlist", b =>
                {
                    b.Property<int>("Serverid")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<string>("Clientcertificate");

                    b.Property<DateTime>("Created");

                    b.Property<string>("Hostname");

                    b.Property<bool>("IsActive");

                    b.Property<int>("Port");

                    b.Property<string>("Type");

                    b.HasKey("Serverid");

                    b.ToTable("SERVERLIST");
                });

            // HasError and LastError are separate columns, so the error flag and the stored error
            // text are set independently.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Status", b =>
                {
                    b.Property<int>("StatusId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    // Both counters are required long values, so each row stores a number rather
                    // than NULL.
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

            // Done is a required bool, so every TASK row is either done or not.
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

            // The file content is held as text in Contentb64 rather than as a byte array like
            // Inbox.Filecontent.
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

                    // Outboundid is a plain required int with no relationship configured in this
                    // model, so the database enforces no link between it and OUTBOUND.
                    b.Property<int>("Outboundid");

                    // UniqueId is the only TMPEXPORT property with an explicit column name; the
                    // others map to columns of the same name.
                    b.Property<string>("UniqueId")
                        .HasColumnName("UNIQUE_ID");

                    b.HasKey("Tmpqueid");

                    b.ToTable("TMPEXPORT");
                });
        }
    }
}
