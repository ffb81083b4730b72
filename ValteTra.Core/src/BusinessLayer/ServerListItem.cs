/*
 * Plain holder for one server entry: its id, host name, type, port and client certificate.
 */
namespace ValteTra.Core.BusinessLayer
{
    public class ServerListItem
    {
        public long ServerId { get; set; }
        public string Hostname { get; set; }
        public string Type { get; set; }
        public int Port { get; set; }
        public string ClientCertificate { get; set; }
    }
}
