using System;
using System.Linq;
using System.Management;
using System.Text;

namespace ValteTra.Core.Common
{
    public static class OsInformation
    {
        /// <summary>
        /// Gets Information about Operating System on which the Application is Installed
        /// </summary>
        /// <returns>OperatingSystem Object</returns>
        public static OperatingSystem GetInformation()
        {
            return Environment.OSVersion;
        }

        /// <summary>
        /// Get OS Name By using System.Management.ManagementObjectSearcher Class 
        /// </summary>
        /// <returns>Friendly Operating System Name</returns>
        public static string GetFriendlyName()
        {           
            var name = (from x in new ManagementObjectSearcher("select * from WIN32_OperatingSystem").Get().Cast<ManagementObject>()
                        select x.GetPropertyValue("Caption")).FirstOrDefault();
            return name != null ? name.ToString() : "Unknown";
        }

        /// <summary>
        /// Gets OS As Text
        /// </summary>
        public static string GetInformationAsText()
        {
            StringBuilder osInfo = new StringBuilder();

            osInfo.AppendLine("Operating System Detaiils");
            OperatingSystem osVersion = GetInformation();
            osInfo.AppendLine("OS Name: " + GetFriendlyName());
            osInfo.AppendLine("OS Version: " + osVersion.Version);
            osInfo.AppendLine("OS Platoform: " + osVersion.Platform);
            osInfo.AppendLine("OS SP: " + osVersion.ServicePack);
            osInfo.AppendLine("OS Version String: " + osVersion.VersionString);
            osInfo.AppendLine();
            var version = osVersion.Version;
            osInfo.AppendLine("Major version: " + version.Major);
            osInfo.AppendLine("Major Revision: " + version.MajorRevision);
            osInfo.AppendLine("Minor version: " + version.Minor);
            osInfo.AppendLine("Minor Revision: " + version.MinorRevision);
            osInfo.AppendLine("Build: " + version.Build);
            return osInfo.ToString();
        }
    }
}
