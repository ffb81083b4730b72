/*
 * Maps one row of the APIACCESS table, holding a user name, password, API key and an inbound-list
 * setting, keyed by Aaid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Messenger.IDatabaselayer.BaseEntities;
using Messenger.IDatabaselayer.TypeAttributes;

namespace Messenger.NetCore.Database.Entities
{
    [Table("APIACCESS")]
    public class ApiAccess : AbstractTrackableEntity
    {

        /// <summary>
        /// Aaid reads and writes the inherited Id, so both always hold the same key.
        /// </summary>
        [Key]
        public int Aaid
        {
            get => Id;
            set => Id = value;
        }

        /// <summary>
        /// These have no Column attributes, so EF Core names each column after its property.
        /// </summary>
        public string Username { get; set; }
        public string Password { get; set; }
        public string Apikey { get; set; }
        public string Showinboundlist { get; set; }
    }
}
