/*
 * Gathers the current user's name, the host name and all of the host's IP addresses into a
 * WindowsClientInformation. It also reports the session of the running process.
 */
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace ValteTra.Core.Win
{
    public class WinHelper
    {
        [DllImport("kernel32.dll")]
        static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);

        public static WindowsClientInformation GetClientInfo()
        {
            string s = "";

            // Addresses are joined with ", " and no trailing separator, so two entries A and B
            // give "A, B". IPv4 and IPv6 entries both appear.
            IPAddress[] hostaddresslist = Dns.GetHostAddresses(Dns.GetHostName());
            for (int i = 0; i < hostaddresslist.Length; i++)
            {
                s += hostaddresslist[i].ToString();
                if (i < hostaddresslist.Length - 1)
                {
                    s += ", ";
                }
            }

            WindowsClientInformation windowsClientInformation = new WindowsClientInformation
            {
                Username = WindowsIdentity.GetCurrent().Name,
                IpAdresses = s,
                Hostname = Dns.GetHostName()
            };

            return windowsClientInformation;
        }

        public static int TerminalServerSessionGetCurrentId()
        {
            // Returns the session of this process; on Windows, session 0 is the services session.
            return (Process.GetCurrentProcess().SessionId);
        }
    }
}
