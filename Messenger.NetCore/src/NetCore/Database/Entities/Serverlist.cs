/*
 * Entity mapped to the SERVERLIST table that describes a server by Hostname, Type, Port and a
 * Clientcertificate string. It is keyed by Serverid, which is an alias for the inherited Id.
 */
using System;
using Messenger.IDatabaselayer.TypeAttributes;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Messenger.IDatabaselayer.BaseEntities;

namespace Messenger.NetCore.Database.Entities
{
    [Table("SERVERLIST")]
    public class Serverlist : AbstractTrackableEntity
    {
        [Key]
        [DbPrimaryKey]
        [DbAutoIncrement]
        public virtual int Serverid { get => Id; set => Id = value; }



        public virtual string Hostname { get; set; }

        public virtual string Type { get; set; }

        /// <summary>
        /// Port is an int here, unlike the string Port on Outbound, so an unset value reads as 0.
        /// </summary>
        public virtual int Port { get; set; }

        public virtual string Clientcertificate { get; set; }

    }
}
