/*
 * Entity mapped to the OUTBOUND table that holds one named outbound target's settings, all as
 * strings. These include Way, Path, Printer with its paper source, orientation and format, Server,
 * Port, User, Password, Ssl, an HTTP upload field name, the merge and file names, barcode types, a
 * Semaphore and free-form Options. Port, Ssl and Overwrite are text rather than numbers or flags,
 * so the code that reads them decides how they are parsed.
 */
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("OUTBOUND")]
    public class Outbound : AbstractTrackableEntity
    {
        /// <summary>
        /// The key property is named Inboundid, but it maps onto this row's inherited Id;
        /// Inboundname further down is a separate string column.
        /// </summary>
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Inboundid { get => Id; set => Id = value; }



        public virtual string Name { get; set; }

        public virtual string Way { get; set; }

        public virtual string Keyring { get; set; }

        public virtual string Path { get; set; }

        public virtual string Printer { get; set; }

        public virtual string Server { get; set; }

        public virtual string Port { get; set; }

        public virtual string Messagetype { get; set; }

        public virtual string User { get; set; }

        public virtual string Password { get; set; }

        public virtual string Extension { get; set; }

        public virtual string Ward { get; set; }

        public virtual string Institute { get; set; }

        public virtual string Fillinbox { get; set; }

        public virtual string Inboundname { get; set; }

        public virtual string Ssl { get; set; }

        public virtual string HttpFileuploadFieldname { get; set; }

        public virtual string Overwrite { get; set; }

        public virtual string PrinterPapersource { get; set; }

        public virtual string PrinterOrientation { get; set; }

        public virtual string PrinterFormat { get; set; }

        public virtual string Mergepath { get; set; }

        public virtual string LgFilename { get; set; }

        public virtual string FaFilename { get; set; }

        public virtual string BarcodeTypes { get; set; }

        public virtual string Semaphore { get; set; }

        public virtual string Options { get; set; }

    }
}
