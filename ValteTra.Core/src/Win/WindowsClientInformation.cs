/*
 * Plain field holder for a client's user name, IP address list and host name.
 */
namespace ValteTra.Core.Win
{
    public class WindowsClientInformation
    {
        public string Username;
        public string IpAdresses;
        public string Hostname;
    }
}
