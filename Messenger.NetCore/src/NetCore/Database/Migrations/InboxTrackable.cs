/*
 * Adds three row-tracking columns to the existing INBOX table: Changed, Created and IsActive. Up
 * adds them and Down drops the same three, so applying and then reverting leaves INBOX with its
 * earlier columns but loses whatever was written into these three. BuildTargetModel describes the
 * whole entity model as it stands once this step has run, covering every table and not only INBOX.
 * Entity Framework Core reads that target model when it handles the migration, so it must agree
 * with what Up produces.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Messenger.NetCore.Database.Migrations {
    /// <summary>
    /// The DbContext attribute ties this migration to MessengerDbContext, so the migration tooling
    /// only offers it for that context. The Migration attribute gives the identifier that Entity
    /// Framework Core sorts migrations by and records in its history table once the step is
    /// applied. Changing that identifier makes an already-applied database treat this step as new.
    /// </summary>
    [DbContext(typeof(MessengerDbContext))]
    [Migration("20171126103722_Inbox Trackable")]
    public class InboxTrackable : Migration {
        /// <summary>
        /// Adds the columns one after another in the order shown. All three are non-nullable, so
        /// each call supplies a default value that existing INBOX rows receive when the column is
        /// created.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder) {
            // A non-nullable DateTime column needs a value for rows that already exist. The
            // default is year 1, January 1, midnight, which equals DateTime.MinValue. Every inbox
            // row present before this migration therefore reads as changed at that minimum date,
            // not at any real time.
            migrationBuilder.AddColumn<DateTime>(
                name: "Changed",
                table: "INBOX",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Same default as Changed. Pre-existing rows get the minimum date here too, so Created
            // cannot tell apart rows that existed before this step.
            migrationBuilder.AddColumn<DateTime>(
                name: "Created",
                table: "INBOX",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Existing rows get false. After the upgrade, every inbox entry that was already
            // stored reads as inactive until something sets IsActive to true. Rows inserted later
            // take whatever value the application writes.
            migrationBuilder.AddColumn<bool>(
                name: "IsActive",
                table: "INBOX",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up by dropping the same three columns from INBOX. The three drops don't depend
        /// on each other, so their order has no effect. Any values held in these columns are
        /// discarded.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder) {
            migrationBuilder.DropColumn(
                name: "Changed",
                table: "INBOX");

            migrationBuilder.DropColumn(
                name: "Created",
                table: "INBOX");

            migrationBuilder.DropColumn(
                name: "IsActive",
                table: "INBOX");
        }

        /// <summary>
        /// Rebuilds the complete model by entity name and table, as a fixed description that does
        /// not read the live entity classes. Later edits to those classes therefore do not change
        /// what this migration reports as its target.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder) {
            // Records the Entity Framework Core tooling version in the model's annotations.
            // Nothing below depends on it.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.0.1-rtm-125");

            // No column names are given here, so each column takes its property name. Aaid is the
            // key, and ValueGeneratedOnAdd means the database supplies its value on insert rather
            // than the caller.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.ApiAccess", b => {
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

            // Most columns are mapped to upper-case names with HasColumnName. Changed, Created and
            // IsActive are not, so they keep the property's own casing. The same split appears in
            // the other entities that map names explicitly.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Configuration", b => {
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
            // as are Command and Commandargs. Nothing at the database level checks their format.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Crontab", b => {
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

            // Own is a nullable bool, so its column allows null, while IsActive is a plain bool
            // and does not. Mapped names follow the upper-case pattern except the three tracking
            // columns.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Extuser", b => {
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

            // Port, Ssl and OnlyManually are mapped as strings here, not as numbers or booleans.
            // Every column except the tracking ones has an explicit upper-case name.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbound", b => {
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

            // Changed, Created and IsActive appear here because Up adds them. If this entry and Up
            // disagreed, the next migration computed against this model would try to add or drop
            // those columns again. Birthday and Indate are also non-nullable DateTime columns.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbox", b => {
                b.Property<int>("Ibid")
                    .ValueGeneratedOnAdd();

                b.Property<int>("Attachments");

                b.Property<DateTime>("Birthday");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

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

            // Log has no Changed, Created or IsActive columns. Its table name keeps mixed case,
            // unlike the upper-case names of the other tables.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Log", b => {
                b.Property<int>("Logid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Date");

                b.Property<string>("Export");

                b.Property<string>("Import");

                b.Property<string>("Modul");

                b.Property<string>("Text");

                b.Property<string>("Type");

                b.HasKey("Logid");

                b.ToTable("Log");
            });

            // MsgId is generated by the database on insert, the same as the other keys. Prevent
            // and ViewCount are non-nullable, so every row holds a concrete value for both.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.MessageStates", b => {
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

            // Currentid, Min and Max are nullable longs, so a pool row can exist without any of
            // its bounds or its current value set.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Numberpool", b => {
                b.Property<int>("Numid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<long?>("Currentid");

                b.Property<bool>("IsActive");

                b.Property<long?>("Max");

                b.Property<long?>("Min");

                b.Property<string>("Name");

                b.HasKey("Numid");

                b.ToTable("NUMBERPOOL");
            });

            // The key property of Outbound is named Inboundid, and it is still the primary key of
            // the OUTBOUND table. It is kept under that name because this model identifies columns
            // by property name.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Outbound", b => {
                b.Property<int>("Inboundid")
                    .ValueGeneratedOnAdd();

                b.Property<string>("BarcodeTypes");

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

                b.Property<string>("Extension");

                b.Property<string>("FaFilename");

                b.Property<string>("Fillinbox");

                b.Property<string>("HttpFileuploadFieldname");

                b.Property<string>("Inboundname");

                b.Property<string>("Institute");

                b.Property<bool>("IsActive");

                b.Property<string>("Keyring");

                b.Property<string>("LgFilename");

                b.Property<string>("Mergepath");

                b.Property<string>("Messagetype");

                b.Property<string>("Name");

                b.Property<string>("Overwrite");

                b.Property<string>("Password");

                b.Property<string>("Path");

                b.Property<string>("Port");

                b.Property<string>("Printer");

                b.Property<string>("PrinterFormat");

                b.Property<string>("PrinterOrientation");

                b.Property<string>("PrinterPapersource");

                b.Property<string>("Server");

                b.Property<string>("Ssl");

                b.Property<string>("User");

                b.Property<string>("Ward");

                b.Property<string>("Way");

                b.HasKey("Inboundid");

                b.ToTable("OUTBOUND");
            });

            // Port is an int here, whereas Inbound and Outbound store their Port as a string.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Serverlist", b => {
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

            // FileCounter and FileCounterDaily are non-nullable longs, so each status row always
            // holds both counts.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Status", b => {
                b.Property<int>("StatusId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<DateTime>("Created");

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

            // The entity is identified by its full name string, so the Task name here does not
            // meet any other type called Task. Done is a non-nullable bool.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Task", b => {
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

            // No entity in this model declares a relationship. Outboundid is therefore stored as a
            // plain integer column with no foreign-key constraint to OUTBOUND.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Tmpexport", b => {
                b.Property<int>("Tmpqueid")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("Changed");

                b.Property<string>("Contentb64");

                b.Property<DateTime>("Created");

                b.Property<string>("Filename");

                b.Property<DateTime>("Indate");

                b.Property<bool>("IsActive");

                b.Property<int>("Outboundid");

                b.Property<string>("UniqueId");

                b.HasKey("Tmpqueid");

                b.ToTable("TMPEXPORT");
            });
        }
    }
}
