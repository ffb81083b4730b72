using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;

namespace ValteTra.Core.Common
{
    public class DirectoryTools
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static string CreateDir_DayOfMonth(string basePath)
        {
            var sPath = "";
            sPath += basePath;
            if (!Directory.Exists(basePath))
                return sPath;

            sPath += "/inbox";
            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);

            sPath += "/" + DateTime.Now.Year;
            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);

            sPath += "/" + DateTime.Now.Month;
            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);

            sPath += "/" + DateTime.Now.Day;
            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);

            return sPath;
        }


        public static long GetDirectorySize(string path, bool includeSubDirectories)
        {
            long directorySize = 0;
            if (includeSubDirectories)
            {
                try
                {
                    foreach (string dir in Directory.GetDirectories(path))
                        directorySize += GetDirectorySize(dir, true);
                }
                catch { } // trap exceptions if we dont have permission to read directories
            }
            try
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    FileInfo f = new FileInfo(file);
                    directorySize += f.Length;
                }
            }
            catch { }  // trap exceptions if we dont have permission to read the file
            return directorySize;
        }


        public static string NormalizePath(string path, bool useLowerCase = false)
        {
            var uri = new Uri(path);
            var localPath = uri.LocalPath;
            var fullPath = Path.GetFullPath(localPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return useLowerCase ? fullPath.ToLowerInvariant() : fullPath;
        }

        public static class Unc
        {
            public static readonly string Root = Registry.LocalMachine.Name;

            public static readonly string LanmanWorkstationParameters =
                @"SYSTEM\CurrentControlSet\services\LanmanWorkstation\Parameters";

            public static readonly string Value = @"DirectoryCacheLifetime";

            public static readonly string FullKey = string.Join(@"\", Root, LanmanWorkstationParameters);
            public static readonly string FullKeyValue = string.Join(@"\", FullKey, Value);

            public static bool IsNetworkshareCacheEnabled()
            {
                var rawRegValue = Registry.GetValue(FullKey, Value, 10)?.ToString() ?? "10";
                return (int.TryParse(rawRegValue, out var regValue) ? regValue : 10) > 0;
            }

            public static bool TryToFixNetworkshareCaching()
            {
                if (!IsNetworkshareCacheEnabled())
                {
                    return true;
                }
                try
                {
                    Log.Warn(
                        "directory caching is activated, this can lead to undesired behaviour, caused by caching on network shares.");
                    Log.Warn("i will try to set " + FullKeyValue +
                             " = dword:00000000,  to disable directory caching on network shares");
                    Registry.SetValue(FullKey, Value, 0, RegistryValueKind.DWord);
                    Log.Info("successfully disabled directory cache on network shares");
                }
                catch (Exception ex)
                {
                    Log.Error("checking directory cache on network shares failed with: " + ex.Message, ex);
                    Log.Warn("YOU SHOULD SET THE FOLLOWING REGISTRY KEY TO DISABLE DIRECTORY CACHE: " + FullKeyValue +
                             " = dword:00000000");
                    return false;
                }

                return true;
            }
        }
    }
}
