/*
 * Entity mapped to the TASK table that holds a Type and a Message string and a Done flag. Inside
 * this namespace the name Task resolves to this class rather than to the imported
 * System.Threading.Tasks.Task.
 */
using System;
using System.Threading.Tasks;
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("TASK")]
    public class Task : AbstractTrackableEntity
    {
        /// <summary>
        /// The new keyword hides the protected inherited Id with a public one that uses the same
        /// storage, so Id and IEntity.Id always agree.
        /// </summary>
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public new int Id { get => base.Id; set => base.Id = value; }

        public String Type { get; set; }

        public String Message { get; set; }

        public bool Done { get; set; }
    }
}
