/*
 * An Entity Framework Core migration that sets IsActive to 1 on every existing row of twelve
 * tables and records a snapshot of the entity model as of this migration. Up walks TrackableTables
 * in array order and issues one raw SQL UPDATE per table. Down is empty, so reverting this
 * migration leaves the flags as Up set them. BuildTargetModel is not called by Up or Down; EF Core
 * reads it as the model state at this migration when comparing against later model changes, and it
 * lists fourteen entities, two more than the table array.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Messenger.NetCore.Database.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to MessengerDbContext, and EF Core orders and
    /// tracks applied migrations by the ID string in the Migration attribute, so that string must
    /// stay unique among this context's migrations.
    /// </summary>
    [DbContext(typeof(MessengerDbContext))]
    [Migration("20200129155311_Enable-Active-Flag")]
    public class EnableActiveFlag : Migration
    {
        /// <summary>
        /// Each statement has no WHERE clause, so every row in each listed table ends up with
        /// IsActive = 1, including rows that were already 0. Only tables named in TrackableTables
        /// are touched; TASK also has an IsActive property in the model below but is not in the
        /// array, so its rows keep their current values.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Statements are queued in array order, so APIACCESS is updated first and TMPEXPORT
            // last.
            foreach (string item in TrackableTables)
            {
                // The table name is spliced straight into the SQL text, so each array entry must
                // be a literal table name that exists in the database. For the entry "INBOX" the
                // statement becomes "update INBOX set IsActive=1". The literal 1 relies on the
                // database storing the boolean IsActive column as a numeric value.
                migrationBuilder.Sql($"update {item} set IsActive=1");
            }
        }

        /// <summary>
        /// Nothing is undone here: Up does not record the earlier IsActive values, so a rollback
        /// cannot restore rows that were 0 and leaves all of them at 1.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }

        #region Target Model

        /// <summary>
        /// Names must match the ToTable names in BuildTargetModel, because Up uses them verbatim as
        /// SQL table identifiers. The array holds twelve names; Log and TASK from the model are not
        /// among them.
        /// </summary>
        private static readonly string[] TrackableTables = new string[] {
            "APIACCESS",
            "CONFIGURATION",
            "CRONTAB",
            "EXTUSER",
            "INBOUND",
            "INBOX",
            "MESSAGESTATES",
            "NUMBERPOOL",
            "OUTBOUND",
            "SERVERLIST",
            "STATUS",
            "TMPEXPORT"
        };

        /// <summary>
        /// The fourteen entity blocks below follow one pattern: an int key with
        /// ValueGeneratedOnAdd, properties with their CLR types, HasKey, then ToTable. Where a
        /// property has no HasColumnName call, its column name is the property name itself. Every
        /// entity except Log declares Changed, Created and IsActive.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation records the EF Core version that generated this
            // snapshot; it does not change the SQL Up produces.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // None of these properties sets HasColumnName, so the columns carry the mixed-case
            // property names, for example Apikey and Showinboundlist.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.ApiAccess", b =>
                {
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

            // The domain columns are mapped to upper-case names such as CONFIGID and NAME, while
            // Changed, Created and IsActive keep their property names. The same split applies to
            // Crontab, Extuser and Inbound.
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

            // All five schedule fields, Minute, Hour, Day, Month and Dayofweek, are stored as
            // strings, not numbers.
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

            // Own is declared as bool?, the only nullable boolean in this model, so its column
            // accepts NULL in addition to true and false.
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

            // Port and Ssl are strings here, whereas Serverlist maps Port as int, so code that
            // moves values between these entities has to convert them.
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

            // Filecontent is a byte array holding raw file bytes, while Attachments, Ispato and
            // Readed are plain ints, and Id is a separate int alongside the Ibid key.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbox", b =>
                {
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

            // Log has no IsActive, Changed or Created property and is absent from TrackableTables,
            // and its table name "Log" is mixed case, unlike the other tables.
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

            // MessageStates has no HasColumnName calls, so MsgId, Prevent and ViewCount appear
            // under those exact names.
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

            // Currentid, Max and Min are nullable longs, so a pool row can exist with any of these
            // bounds left unset.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Numberpool", b =>
                {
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

            // The key property of Outbound is named Inboundid even though it maps to the OUTBOUND
            // table. Only the snake-case columns such as BARCODE_TYPES, FA_FILENAME and
            // PRINTER_FORMAT get explicit names; the rest follow the property names.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Outbound", b =>
                {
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

                    b.Property<string>("Server");

                    b.Property<string>("Ssl");

                    b.Property<string>("User");

                    b.Property<string>("Ward");

                    b.Property<string>("Way");

                    b.HasKey("Inboundid");

                    b.ToTable("OUTBOUND");
                });

            // Port here is an int, unlike the string Port in Inbound and Outbound.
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

            // FileCounter and FileCounterDaily are non-nullable longs, and HasError is a separate
            // bool alongside the LastError text.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Status", b =>
                {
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

            // Task has an IsActive flag like the listed tables, but because TASK is not in
            // TrackableTables, Up leaves its IsActive values unchanged.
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

            // Contentb64 holds file content as a string, unlike Inbox, which stores bytes.
            // UniqueId is the only property here mapped to a renamed column, UNIQUE_ID.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Tmpexport", b =>
                {
                    // Tmpqueid is the generated key, while Outboundid is a plain int with no
                    // foreign key relationship declared in this model.
                    b.Property<int>("Tmpqueid")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<string>("Contentb64");

                    b.Property<DateTime>("Created");

                    b.Property<string>("Filename");

                    b.Property<DateTime>("Indate");

                    b.Property<bool>("IsActive");

                    b.Property<int>("Outboundid");

                    b.Property<string>("UniqueId")
                        .HasColumnName("UNIQUE_ID");

                    b.HasKey("Tmpqueid");

                    b.ToTable("TMPEXPORT");
                });
        }
        #endregion
    }
}
