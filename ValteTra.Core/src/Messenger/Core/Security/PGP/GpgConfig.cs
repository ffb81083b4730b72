/*
 * Manages a gpg.conf file in either the roaming application-data gnupg folder or the application's
 * startup folder. It can write a config that points gpg at a given set of keyring files, and it
 * detects whether an existing config was written by this code by looking for a marker comment. It
 * can also move a config without the marker aside as a backup and later move it back.
 * CreateGpgConfig overwrites the file, so a config without the marker survives only if
 * Backup3RdPartyGpgConf runs first.
 */
using ValteTra.Core.Logging;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Messenger.Core.Security.PGP
{
    public static class GpgConfig
    {
        static string _ellavelGpgcomment = "# created by Ellavel";
        static string _gnupgConfpath = "\\gnupg\\gpg.conf";
        static string _gnupgInstConfpath = "\\gpg.conf";
        static string _gnupgConfBackupExtension = "_backup";

        /// <summary>
        /// The third member is an alias with the same value as InstallDir, so both select the
        /// startup folder.
        /// </summary>
        public enum DirectoryMode { AppData, InstallDir, EllaVel = InstallDir };

        public static bool Backup3RdPartyGpgConf(DirectoryMode mode)
        {
            // Only a config that exists and lacks the marker is moved, to gpg.conf_backup. If a
            // backup file already exists, File.Move throws, and that exception is not caught here.
            if(GpgConfigExists(mode) && !IsEllavelGpgConfig(mode))
            {
                System.IO.File.Move(GetGpgConfFilePath(mode), GetGpgConfFilePath(mode) + _gnupgConfBackupExtension);
                return true;
            }

            return false;
        }

        public static bool Restore3RdPartyGpgConf(DirectoryMode mode)
        {
            string backupFileName = GetGpgConfFilePath(mode).Replace(_gnupgConfBackupExtension, "");
            // When a backup exists, the current gpg.conf is deleted and the backup takes its path.
            // File.Delete does nothing if gpg.conf is absent.
            if (System.IO.File.Exists(GetGpgConfFilePath(mode) + _gnupgConfBackupExtension))
            {
                System.IO.File.Delete(GetGpgConfFilePath(mode));
                System.IO.File.Move(GetGpgConfFilePath(mode) + _gnupgConfBackupExtension, backupFileName);
                return true;
            }
            return false;
        }

        public static bool GpgConfigExists(DirectoryMode mode)
        {
            if (System.IO.File.Exists(GetGpgConfFilePath(mode)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// AppData resolves to the roaming application-data folder plus \gnupg\gpg.conf. Any other
        /// mode resolves to gpg.conf in the application's startup folder.
        /// </summary>
        public static string GetGpgConfFilePath(DirectoryMode mode = DirectoryMode.AppData)
        {
            if (mode == DirectoryMode.AppData)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + _gnupgConfpath;
            }
            else
            {
                return Application.StartupPath + _gnupgInstConfpath;
            }
        }

        public static bool IsEllavelGpgConfig(DirectoryMode mode = DirectoryMode.AppData)
        {
            if (! GpgConfigExists(mode))
                return false;

            string contents = "";

            // Reads the whole file with Encoding.Default and matches the marker anywhere in the
            // text, not only on the first line.
            StreamReader sr = new StreamReader(GetGpgConfFilePath(mode), Encoding.Default);
            contents = sr.ReadToEnd();
            sr.Close();

            if (contents.Contains(_ellavelGpgcomment))
            {
                return true;
            }

            return false;
        }

        /**
         * in most cases the keys are placed into mode.appdata (fallback). for overriding them use DirectoryMode.InstallDir and provide abspath
         */
        public static void CreateGpgConfig(string absolutePathForKeyRings, DirectoryMode mode)
        {
            // The marker comes first so IsEllavelGpgConfig recognises the file. Paths are
            // inserted unquoted: "C:\keys" gives "keyring         C:\keys\pubring.gpg".
            string contents = 
                _ellavelGpgcomment + "\r\n" +
                "no-default-keyring\r\n" +
                "keyring         " + absolutePathForKeyRings + "\\pubring.gpg\r\n" +
                "primary-keyring " + absolutePathForKeyRings + "\\pubring.gpg\r\n" +
                "secret-keyring  " + absolutePathForKeyRings + "\\secring.gpg\r\n" +
                "trustdb-name    " + absolutePathForKeyRings + "\\trustdb.gpg";

            LogSingleton.Instance.Debug("create " + GetGpgConfFilePath(mode));

            // Append is false, so an existing gpg.conf at this path is overwritten, including one
            // that was not backed up first.
            StreamWriter sw = new StreamWriter(GetGpgConfFilePath(mode), false);
            sw.Write(contents);
            sw.Close();
        }

    }
}
