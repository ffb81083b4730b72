/*
 * Derives a machine identifier from hardware data read through WMI and the network stack. Each WMI
 * lookup uses the first instance returned. The processor and UUID readers fall back to fixed text
 * on failure, while the drive reader lets errors propagate. GenUniqueSystemId hashes the processor
 * id and the drive serial with a salt using SHA-1, then returns the 20-byte hash as 28 Base64
 * characters.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using ValteTra.Core.Common;

namespace ValteTra.Core.Win
{
    public class UniqueHardwareId
    {
        /// <summary>
        /// CPU ID
        /// </summary>
        /// <returns></returns>
        private static string GetCPU_ID()
        {
            string cpuId = string.Empty;
            try
            {
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();

                // Every path inside the first instance breaks, so only the first processor is
                // read: processorID if set, otherwise name, otherwise the fixed fallback.
                foreach (ManagementObject mo in moc)
                {
                    if (cpuId == "")
                    {
                        if (mo.Properties["processorID"] != null &&
                            mo.Properties["processorID"].Value != null)
                        {
                            cpuId = mo.Properties["processorID"].Value.ToString();
                        }

                        if (cpuId == "" && mo.Properties["name"] != null &&
                            mo.Properties["name"].Value != null)
                        {
                            cpuId = mo.Properties["name"].Value.ToString();
                        }

                        if (cpuId != "")
                        {
                            break;
                        }
                        else
                        {
                            cpuId = "dummy-processor-id";
                            break;
                        }
                    }
                }

                return cpuId;
            }
            catch (Exception ex)
            {
                // A WMI failure yields the same fallback as an empty processor entry.
                return "dummy-processor-id";
            }
        }

        /// <summary>
        /// Returns the first product's UUID, or "" when WMI lists no product. Any exception returns
        /// "dummy_uuid", including one from a null UUID value.
        /// </summary>
        public static string GetUuid()
        {
            try
            {
                string uuid = string.Empty;
                ManagementClass mc = new ManagementClass("Win32_ComputerSystemProduct");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    if (uuid == "")
                    {
                        uuid = mo.Properties["UUID"].Value.ToString();
                        break;
                    }
                }

                return uuid;
            }
            catch (Exception)
            {
                return "dummy_uuid";
            }
        }

        /// <summary>
        /// MAC Adressen
        /// </summary>
        /// <returns></returns>
        private static string GetMacAdresses()
        {
            // Each adapter's address is appended with a trailing "#", so two adapters give
            // "001122334455#AABBCCDDEEFF#". An adapter with no hardware address adds only "#".
            string macAdresses = string.Empty;

            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();


            // Writes the host and domain names to the console on every call.
            Console.WriteLine("Interface information for {0}.{1} ", computerProperties.HostName,
                computerProperties.DomainName);
            // With no adapters it returns a fixed message instead of addresses.
            if (nics == null || nics.Length < 1)
            {
                return "critical, no nic found";
            }

            foreach (NetworkInterface adapter in nics)
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();

                PhysicalAddress address = adapter.GetPhysicalAddress();

                if (address.ToString() == null)
                {
                    continue;
                }
                else
                {
                    macAdresses = macAdresses + address + "#";
                }
            }

            return macAdresses;
        }

        /// <summary>
        /// Laufwerk ID
        /// </summary>
        /// <returns></returns>
        private static string GetHarddrive_ID()
        {
            // Only drive C is read. A missing drive or a WMI failure throws out of here and out of
            // GenUniqueSystemId, since nothing catches it.
            string drivename = "C";

            ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + drivename + @":""");

            disk.Get();
            return (disk["VolumeSerialNumber"].ToString());
        }

        /// <summary>
        /// erzeugt einen WPID
        /// </summary>
        /// <returns></returns>
        public static string GenUniqueSystemId()
        {
            string cpuid = GetCPU_ID();
            string hdid = GetHarddrive_ID();
            string uuid = GetUuid();
            string mac = GetMacAdresses();

            string salt = "WORKPLACE_ID_SALT_PLACEHOLDER";
            byte[] clientinfo;
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            // Encoding.Default depends on the runtime and system settings, so a non-ASCII
            // processor name can hash differently from one machine setup to another.
            clientinfo = sha1.ComputeHash(Encoding.Default.GetBytes(cpuid + hdid + salt));

            Md5Helper.GetMd5(clientinfo);
            return Convert.ToBase64String(clientinfo);
        }
    }
}
