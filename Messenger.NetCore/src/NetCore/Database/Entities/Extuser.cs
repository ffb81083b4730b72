/*
 * Maps one row of the EXTUSER table: a contact with a name, email, comment, passphrase, sender and
 * ward short codes, and a public and private key pair, all stored as strings. Its key Extuserid
 * reads and writes the inherited Id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

namespace Messenger.NetCore.Database.Entities
{
    [Table("EXTUSER")]
    public class Extuser : AbstractTrackableEntity
    {
        [Key]
        [Column("EXTUSERID")]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Extuserid
        {
            get => Id;
            set => Id = value;
        }

        [Column("NAME")]
        public virtual string Name { get; set; }
        [Column("EMAIL")]
        public virtual string Email { get; set; }
        [Column("COMMENT")]
        public virtual string Comment { get; set; }
        [Column("PASSPHRASE")]
        public virtual string Passphrase { get; set; }
        [Column("SENDERSHORT")]
        public virtual string Sendershort { get; set; }
        [Column("WARDSHORT")]
        public virtual string Wardshort { get; set; }
        /// <summary>
        /// Both keys are plain text columns, and no format or length is enforced here.
        /// </summary>
        [Column("PUBLICKEY")]
        public virtual string Publickey { get; set; }
        [Column("PRIVATEKEY")]
        public virtual string Privatekey { get; set; }
        /// <summary>
        /// Own is nullable, so a row can hold true, false or no value, and the snapshot maps it as
        /// bool?.
        /// </summary>
        [Column("OWN")]
        public virtual bool? Own { get; set; }
    }
}
