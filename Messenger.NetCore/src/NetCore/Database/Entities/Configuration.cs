/*
 * Maps one row of the CONFIGURATION table: a name, a value, a data type and a workstation, each
 * stored as text under an explicit upper-case column name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

namespace Messenger.NetCore.Database.Entities
{
    [Table("CONFIGURATION")]
    public class Configuration : AbstractTrackableEntity
    {
        /// <summary>
        /// Configid is the inherited Id stored in the CONFIGID column, so setting either one
        /// changes both.
        /// </summary>
        [Key]
        [Column("CONFIGID")]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Configid
        {
            get => Id;
            set => Id = value;
        }

        /// <summary>
        /// This is a read-only, non-public view of Id, so EF Core does not map it; the snapshot
        /// lists no such property.
        /// </summary>
        protected int configid => Id;

        [Column("NAME")]
        public virtual string Name { get; set; }
        [Column("VALUE")]
        public virtual string Value { get; set; }
        [Column("DATATYPE")]
        public virtual string Datatype { get; set; }
        [Column("WORKSTATION")]
        public virtual string Workstation { get; set; }
    }
}
