using System;
using Messenger.NetCore.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Messenger.NetCore.Database.Migrations
{
    [DbContext(typeof(MessengerDbContext))]
    [Migration("20171118203459_ConfigurationExtended")]
    public class ConfigurationExtended : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<DateTime>(
                name: "Changed",
                table: "CONFIGURATION",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<DateTime>(
                name: "Created",
                table: "CONFIGURATION",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<bool>(
                name: "IsActive",
                table: "CONFIGURATION",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Changed",
                table: "CONFIGURATION");

            migrationBuilder.DropColumn(
                name: "Created",
                table: "CONFIGURATION");

            migrationBuilder.DropColumn(
                name: "IsActive",
                table: "CONFIGURATION");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.0.1-rtm-125");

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

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Log", b =>
                {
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

                    b.Property<long?>("Currentid");

                    b.Property<bool>("IsActive");

                    b.Property<long?>("Max");

                    b.Property<long?>("Min");

                    b.Property<string>("Name");

                    b.HasKey("Numid");

                    b.ToTable("NUMBERPOOL");
                });

            modelBuilder.Entity("Messenger.NetCore.Database.Entities.Outbound", b =>
                {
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

                    b.Property<string>("UniqueId");

                    b.HasKey("Tmpqueid");

                    b.ToTable("TMPEXPORT");
                });
        }
    }
}
