/*
 * Entity mapped to the TMPEXPORT table that stages one export: an Outboundid integer, a Filename,
 * the content as the Contentb64 string, a UniqueId string and an Indate timestamp.
 */
using System;
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("TMPEXPORT")]
    public class Tmpexport : AbstractTrackableEntity
    {
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Tmpqueid { get => Id; set => Id = value; }

        public virtual int Outboundid { get; set; }

        public virtual string Filename { get; set; }

        public virtual string Contentb64 { get; set; }

        public virtual string UniqueId { get; set; }

        /// <summary>
        /// Indate has no initializer, unlike Created, so a new instance holds DateTime.MinValue
        /// until it is set.
        /// </summary>
        public virtual DateTime Indate { get; set; }
    }
}
