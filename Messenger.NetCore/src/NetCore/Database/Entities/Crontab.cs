/*
 * Maps one row of the CRONTAB table: five schedule fields, a command and its arguments, all stored
 * as text and keyed by Cronid, which is the inherited Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

namespace Messenger.NetCore.Database.Entities
{
    [Table("CRONTAB")]
    public class Crontab : AbstractTrackableEntity
    {
        /// <summary>
        /// This is a read-only, protected view of Id, and EF Core skips it because it is not
        /// public.
        /// </summary>
        protected int cronid => Id;

        [Key]
        [Column("CRONID")]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Cronid
        {
            get => Id;
            set => Id = value;
        }

        /// <summary>
        /// The schedule fields are plain strings, so nothing here checks their format or range. The
        /// String used for Minute is the same type as string.
        /// </summary>
        [Column("MINUTE")]
        public String Minute { get; set; }
        [Column("HOUR")]
        public string Hour { get; set; }
        [Column("DAY")]
        public string Day { get; set; }
        [Column("MONTH")]
        public string Month { get; set; }
        [Column("DAYOFWEEK")]
        public string Dayofweek { get; set; }

        [Column("COMMAND")]
        public string Command { get; set; }

        [Column("COMMANDARGS")]
        public string Commandargs { get; set; }
    }
}
