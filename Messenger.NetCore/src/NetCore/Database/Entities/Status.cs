/*
 * Entity mapped to the STATUS table that records an item's state: its ItemId and Type, the latest
 * Message and LastError, and a HasError flag. It also keeps two 64-bit counters, FileCounter and
 * FileCounterDaily, which both start at 0.
 */
using System;
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("STATUS")]
    public class Status : AbstractTrackableEntity
    {
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public int StatusId { get => Id; set => Id = value; }



        public String ItemId { get; set; }

        public String Type { get; set; }

        public String Message { get; set; }

        public String LastError { get; set; }

        /// <summary>
        /// HasError is stored separately from LastError, so the two can disagree; a new instance
        /// has false and null.
        /// </summary>
        public bool HasError { get; set; }

        public Int64 FileCounter { get; set; }

        public Int64 FileCounterDaily { get; set; }
    }
}
