/*
 * Maps one row of the INBOX table, which holds a received message: header, sender, patient
 * details, dates and the file itself as bytes. No Column attributes are used, so every column
 * takes its property name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

namespace Messenger.NetCore.Database.Entities
{
    [Table("INBOX")]
    public class Inbox : AbstractTrackableEntity
    {
        /// <summary>
        /// Ibid goes through base.Id, so it stays tied to the inherited key even though this class
        /// declares its own Id below.
        /// </summary>
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public int Ibid
        {
            get => base.Id;
            set => base.Id = value;
        }

        /// <summary>
        /// This Id hides the inherited one. Through an Inbox reference it is a separate column that
        /// is not the key, and only through a base-class reference does Id return the Ibid value.
        /// </summary>
        public int Id { get; set; }

        public virtual int Ispato { get; set; }
        public virtual int Readed { get; set; }
        public virtual int Attachments { get; set; }
        public virtual string Header { get; set; }
        public virtual string Filename { get; set; }
        public virtual string Sender { get; set; }
        public virtual string Priority { get; set; }
        public virtual string Name { get; set; }
        public virtual string Patientsex { get; set; }
        /// <summary>
        /// Indate and Birthday are non-nullable DateTime, so every row needs a value, and an unset
        /// one stays DateTime.MinValue.
        /// </summary>
        public virtual DateTime Indate { get; set; }
        public virtual string Ordernumber { get; set; }
        public virtual string Ordernumberextern { get; set; }
        public virtual DateTime Birthday { get; set; }
        public virtual string Labfl { get; set; }
        public virtual string Sex { get; set; }
        public virtual string Subject { get; set; }
        public virtual string Filenameorigin { get; set; }
        public virtual string Inboundname { get; set; }
        /// <summary>
        /// The file content is kept in the row as a byte array.
        /// </summary>
        public virtual byte[] Filecontent { get; set; }
    }
}
