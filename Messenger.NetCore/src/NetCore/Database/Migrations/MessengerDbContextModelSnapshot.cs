/*
 * Describes the entity model of MessengerDbContext through EF Core's ModelBuilder, giving each
 * entity's properties, key and table. EF Core compares this snapshot with the model built from the
 * current entity classes when a new migration is added, and writes only the differences into that
 * migration. Editing it by hand therefore changes what the next migration assumes the database
 * already has. Entities are named by full type-name strings rather than by CLR type. Within each
 * entity the key is listed first and the remaining properties follow in alphabetical order.
 */
using System;
using Messenger.NetCore.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Messenger.NetCore.Database.Migrations
{
    /// <summary>
    /// This attribute ties the snapshot to MessengerDbContext, which is how EF Core picks the right
    /// snapshot for that context.
    /// </summary>
    [DbContext(typeof(MessengerDbContext))]
    class MessengerDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The ProductVersion annotation only records which EF Core version described this
            // model. It creates no table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // No HasColumnName calls appear here, so each column takes its property name, for
            // example Apikey goes to the column Apikey.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.ApiAccess", b =>
                {
                    // ValueGeneratedOnAdd lets the database assign the key on insert, so a new
                    // entity whose Aaid is still 0 receives its key from the database.
                    b.Property<int>("Aaid")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Apikey");

                    // Changed, Created and IsActive are not declared in the ApiAccess class. They
                    // come from its base class, and the same three appear in every entity here
                    // except Log.
                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    b.Property<bool>("IsActive");

                    b.Property<string>("Password");

                    b.Property<string>("Showinboundlist");

                    b.Property<string>("Username");

                    // The key is the Aaid property, which in the class maps onto the inherited Id.
                    b.HasKey("Aaid");

                    b.ToTable("APIACCESS");
                });

            // The column names here come from the Column attributes on the class. The protected
            // configid does not appear because only public properties are mapped.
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

            // All five schedule fields plus Command and Commandargs are string columns without a
            // required marker, so each can be null.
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

            // Every Extuser column except the three inherited ones carries an explicit upper-case
            // name.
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

                    // Own is the only nullable bool in this entity, whereas IsActive is a plain
                    // bool and therefore a required column.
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

            // Inbound names all its own columns explicitly. HttpFileuploadFieldname and
            // OnlyManually map to underscored names that EF Core would not derive from the
            // property names on its own.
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

                    // The property User is stored in a column named USER.
                    b.Property<string>("User")
                        .HasColumnName("USER");

                    b.Property<string>("Ward")
                        .HasColumnName("WARD");

                    b.Property<string>("Way")
                        .HasColumnName("WAY");

                    b.HasKey("Inboundid");

                    b.ToTable("INBOUND");
                });

            // Inbox has both Ibid, which is the key, and Id. The Id property declared in the class
            // hides the inherited Id, so EF Core maps it as an ordinary int column, and key values
            // come only through Ibid.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Inbox", b =>
                {
                    b.Property<int>("Ibid")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Attachments");

                    // Birthday, Indate, Changed and Created are non-nullable DateTime, so each is
                    // a required column.
                    b.Property<DateTime>("Birthday");

                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    // Filecontent is a byte array, so the whole file is stored in the row as
                    // binary data.
                    b.Property<byte[]>("Filecontent");

                    b.Property<string>("Filename");

                    b.Property<string>("Filenameorigin");

                    b.Property<string>("Header");

                    // This is the separate Id column and not the key. Writing Inbox.Id leaves Ibid
                    // unchanged.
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

            // Log has no Changed, Created or IsActive properties because its class derives from
            // Entity<int>. Its table name keeps the mixed case given in its Table attribute.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Log", b =>
                {
                    // Logid is generated by the database on insert, just like the keys of the
                    // other entities.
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

            // MessageStates is keyed by MsgId and holds a Prevent flag and a ViewCount counter
            // next to the inherited columns. Both are non-nullable, so each row needs a value.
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

            // Numberpool stores Min, Max and Currentid as long?, so each of them can be null and a
            // row can exist without them.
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

            // Outbound's key property is named Inboundid. Only the underscored columns, such as
            // BARCODE_TYPES, FA_FILENAME, LG_FILENAME and the PRINTER_ settings, have explicit
            // names, and the rest take their property names.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Outbound", b =>
                {
                    b.Property<int>("Inboundid")
                        .ValueGeneratedOnAdd();

                    // BarcodeTypes is stored in the column BARCODE_TYPES because of the
                    // HasColumnName call.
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

                    // Mergepath, Options, Overwrite and Semaphore are strings, so any structure in
                    // their values is handled by the code that reads them.
                    b.Property<string>("Mergepath");

                    b.Property<string>("Messagetype");

                    b.Property<string>("Name");

                    b.Property<string>("Options");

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

                    b.Property<string>("Semaphore");

                    b.Property<string>("Server");

                    b.Property<string>("Ssl");

                    b.Property<string>("User");

                    b.Property<string>("Ward");

                    b.Property<string>("Way");

                    b.HasKey("Inboundid");

                    b.ToTable("OUTBOUND");
                });

            // Serverlist stores Port as an int, while Inbound and Outbound keep their ports as
            // strings.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Serverlist", b =>
                {
                    b.Property<int>("Serverid")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<string>("Clientcertificate");

                    b.Property<DateTime>("Created");

                    b.Property<string>("Hostname");

                    b.Property<bool>("IsActive");

                    // As an int, Port is a required column that defaults to 0 when a row is
                    // inserted without setting it.
                    b.Property<int>("Port");

                    b.Property<string>("Type");

                    b.HasKey("Serverid");

                    b.ToTable("SERVERLIST");
                });

            // Status keeps FileCounter and FileCounterDaily as non-nullable long, and an error
            // state as the HasError flag plus the LastError text.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Status", b =>
                {
                    b.Property<int>("StatusId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    // The two counters are 64-bit, so they can run past the int range without
                    // overflowing the column type.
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

            // Task is keyed by a property named Id rather than by a property that forwards to it.
            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Task", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("Changed");

                    b.Property<DateTime>("Created");

                    // Done is a non-nullable bool, so every row is marked either done or not done.
                    b.Property<bool>("Done");

                    b.Property<bool>("IsActive");

                    b.Property<string>("Message");

                    b.Property<string>("Type");

                    b.HasKey("Id");

                    b.ToTable("TASK");
                });

            // Tmpexport stores file content as the string Contentb64 together with a file name, an
            // Indate and an Outboundid. UniqueId is mapped to the column UNIQUE_ID.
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

                    // No relationships are declared anywhere in this model, so Outboundid is a
                    // plain int column without a foreign key constraint.
                    b.Property<int>("Outboundid");

                    b.Property<string>("UniqueId")
                        .HasColumnName("UNIQUE_ID");

                    // Tmpqueid is the key and is generated on insert.
                    b.HasKey("Tmpqueid");

                    b.ToTable("TMPEXPORT");
                });
#pragma warning restore 612, 618
        }
    }
}
