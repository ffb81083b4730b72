/*
 * ApiDto is a plain property bag with no behavior, and CrudTableAdapter<T> is an empty generic
 * class whose T must derive from BaseDto.
 */
using ValteTra.Core.Common;
using ValteTra.Core.Dto;
using Messenger.IDatabaselayer;
using Messenger.NetCore.Database;

namespace ValteTra.Core.BusinessLayer
{
    public class ApiDto
    {
        public int Aaid { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Apikey { get; set; }
        public string Showinboundlist { get; set; }
    }

    public class CrudTableAdapter<T> where T : BaseDto
    {
      
    }

}
