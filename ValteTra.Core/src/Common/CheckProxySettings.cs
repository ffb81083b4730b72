/*
 * Reads the current user's ProxyEnable value under Internet Settings as a string, yielding null
 * when any key on the path or the value itself is absent.
 */
using Microsoft.Win32;

namespace ValteTra.Core.Common
{
    public static class CheckProxySettings
    {
        public static string ProxyEnable
        {
            get
            {
                return Registry.CurrentUser.OpenSubKey("Software")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows")
                    ?.OpenSubKey("CurrentVersion")?.OpenSubKey("Internet Settings")?.GetValue("ProxyEnable")?.ToString();
            }
        }
    }
}
