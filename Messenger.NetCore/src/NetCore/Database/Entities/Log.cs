/*
 * Maps one row of the Log table: a dated entry with module, text, type, logger and import and
 * export fields. Because it derives from Entity<int> rather than AbstractTrackableEntity, it has
 * no Changed, Created or IsActive columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

using System;

namespace Messenger.NetCore.Database.Entities
{
    [Table("Log")]
    public class Log : Entity<int>
    {
        /// <summary>
        /// Logid reads and writes the inherited Id.
        /// </summary>
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Logid
        {
            get => Id;
            set => Id = value;
        }
        
        public virtual DateTime Date { get; set; }
        public virtual string Modul { get; set; }
        public virtual string Text { get; set; }
        public virtual string Type { get; set; }
        public virtual string Logger { get; set; }
        public virtual string Import { get; set; }
        public virtual string Export { get; set; }
    }
}
