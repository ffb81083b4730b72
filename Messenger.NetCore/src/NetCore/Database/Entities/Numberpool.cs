/*
 * Entity mapped to the NUMBERPOOL table that describes a named numeric range with Min, Max and
 * Currentid values. All three are nullable longs, so an unset value is null rather than zero.
 */
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("NUMBERPOOL")]
    public class Numberpool : AbstractTrackableEntity
    {
        /// <summary>
        /// Numid is an alias for the inherited Id.
        /// </summary>
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Numid { get => Id; set => Id = value; }



        public virtual string Name { get; set; }

        public virtual long? Min { get; set; }

        public virtual long? Max { get; set; }

        public virtual long? Currentid { get; set; }

    }
}
