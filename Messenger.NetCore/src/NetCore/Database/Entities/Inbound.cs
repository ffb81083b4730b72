/*
 * Maps one row of the INBOUND table, which holds the settings of one inbound channel: the way,
 * keyring, path, printer, server, port, credentials, extension, ward, institute and several flags.
 * Every setting is a string, including Port, Ssl, Fillinbox and OnlyManually, so any parsing or
 * checking happens in the code that reads the entity. Each property names its column explicitly in
 * upper case. The multi-word ones, HTTP_FILEUPLOAD_FIELDNAME and ONLY_MANUALLY, are the only
 * columns whose spelling differs from the property name beyond case.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

namespace Messenger.NetCore.Database.Entities
{
    [Table("INBOUND")]
    public class Inbound : AbstractTrackableEntity
    {
        /// <summary>
        /// Inboundid reads and writes the inherited Id, so both always hold the same key.
        /// </summary>
        [Key]
        [Column("INBOUNDID")]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public int Inboundid { get => Id; set => Id = value; }

        [Column("NAME")]
        public String Name { get; set; }
        [Column("WAY")]
        public string Way { get; set; }
        [Column("KEYRING")]
        public string Keyring { get; set; }
        [Column("PATH")]
        public string Path { get; set; }
        [Column("PRINTER")]
        public string Printer { get; set; }
        [Column("SERVER")]
        public string Server { get; set; }
        /// <summary>
        /// Port is text, so a port such as 993 arrives as the string "993" and the caller has to
        /// parse it.
        /// </summary>
        [Column("PORT")]
        public string Port { get; set; }
        [Column("MESSAGETYPE")]
        public string Messagetype { get; set; }

        [Column("USER")]
        public string User { get; set; }
        [Column("PASSWORD")]
        public string Password { get; set; }
        [Column("EXTENSION")]
        public string Extension { get; set; }

        [Column("WARD")]
        public string Ward { get; set; }
        [Column("INSTITUTE")]
        public string Institute { get; set; }
        [Column("FILLINBOX")]
        public string Fillinbox { get; set; }
        [Column("INBOUNDNAME")]
        public string Inboundname { get; set; }
        /// <summary>
        /// Ssl is also a string rather than a bool, so the meaning of its stored values is settled
        /// by whatever reads it.
        /// </summary>
        [Column("SSL")]
        public string Ssl { get; set; }

        [Column("HTTP_FILEUPLOAD_FIELDNAME")]
        public string HttpFileuploadFieldname { get; set; }

        [Column("ONLY_MANUALLY")]
        public string OnlyManually { get; set; }
    }
}
