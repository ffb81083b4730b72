/*
 * Entity mapped to the MESSAGESTATES table that stores a Prevent flag and a ViewCount for each
 * message key, plus the inherited timestamps and active flag.
 */
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("MESSAGESTATES")]
    public class MessageStates : AbstractTrackableEntity
    {
        /// <summary>
        /// MsgId reads and writes the inherited protected Id, so it is the same value that
        /// IEntity.Id returns.
        /// </summary>
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int MsgId { get => Id; set => Id = value; }



        public virtual bool Prevent { get; set; }

        public virtual int ViewCount { get; set; }

    }
}
