using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.AccessControl;
using ValteTra.Core.Common;

namespace ValteTra.Core.Common
{
    public static class MDirectories
    {
        public static string GnuPath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/gnupg";
            }
        }

        public static string Tmp
        {
            get { return StartupPathFromRegistry.StartupPath + "\\tmp"; }
        }

        public static string TmpWorkstation(string workstationId)
        {
            return Path.Combine(Tmp, workstationId, Environment.GetEnvironmentVariable("USERNAME")??"default");
        }

        public static string TmpQue
        {
            get { return StartupPathFromRegistry.StartupPath + "\\tmpque"; }
        }

        public static string TmpCrypt
        {
            get { return StartupPathFromRegistry.StartupPath + "\\tmpcrypt"; }
        }

        public static string TmpExportQue
        {
            get { return StartupPathFromRegistry.StartupPath + "\\tmpexport"; }
        }

        /// <summary>
        /// Docs/var
        /// </summary>
        public static string Var
        {
            get { return StartupPathFromRegistry.StartupPath + "\\var"; }
        }

        public static string Plugins
        {
            get { return StartupPathFromRegistry.StartupPath + "\\Plugins"; }
        }

        public static string Data
        {
            get { return StartupPathFromRegistry.StartupPath + "\\data"; }
        }

        public static string GsPrint
        {
            get { return StartupPathFromRegistry.StartupPath + "\\gsprint"; }
        }

        public static string DataInbox
        {
            get { return Data + "\\inbox"; }
        }

        /// <summary>
        /// Docs/batch_inbound
        /// </summary>
        public static string BatchInbound
        {
            get
            {
                return StartupPathFromRegistry.StartupPath + "\\batch_inbound";
            }
        }
        /// <summary>
        /// Docs/batch_outbound
        /// </summary>
        public static string BatchOutbound
        {
            get
            {
                return StartupPathFromRegistry.StartupPath + "\\batch_outbound";
            }
        }
        /// <summary>
        /// Docs/batch_trigger
        /// </summary>
        public static string BatchFileTrigger
        {
            get
            {
                return StartupPathFromRegistry.StartupPath + "\\batch_trigger";
            }
        }

        public static string NameForErrorFolder
        {
            get { return "error"; }
        }
        public static string OpenBridaniaResultSubdir
        {
            get
            {
                return "result";
            }
        }
        public static string OpenBridaniaOrganizerSubdir
        {
            get
            {
                return "organizer";
            }
        }
        public static string OpenBridaniaUploadSubdir
        {
            get
            {
                return "upload";
            }
        }
        public static string FilenameHandleBackgroundWorkActive
        {
            get
            {
                return "hbw.active";
            }
        }
        public static string ProgramDataMessenger
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.CommonApplicationData), "bridania-Messenger");

            }
        }

        /// <summary>
        /// True, when path is allowed. 3th part when is used by treeview
        /// </summary>
        /// <param name="path"></param>
        public static (string fullpath, string deniedPath, bool deniedIsBase, bool pathAllowed) IsValidPath(string path)
        {
            foreach (var item in System.Linq.Enumerable.Where(DeniedFolders, x => x.Item1 != ""))
            {
                var fullPath = Path.Combine(path);
                var deniedPath = Path.Combine(item.Item1);
                if (item.Item2) // if base
                {
                    if (fullPath.IsSubPathOf(deniedPath))
                        return (fullPath, deniedPath, item.Item2, false);
                }
                else
                {
                    if (string.Equals(fullPath.Replace('/', '\\').WithEnding("\\"), deniedPath.Replace('/', '\\').WithEnding("\\"), StringComparison.OrdinalIgnoreCase))
                        return (fullPath, deniedPath, item.Item2, false);
                }

            }

            return (path, "", false, true);
        }

        /// <summary>
        /// item1: Path, isbase
        /// </summary>
        public static IEnumerable<(string, bool)> DeniedFolders = new List<(string, bool)>()
        {
            ("C:\\", false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.MyVideos), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), true),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86), true),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.Programs), false),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.System), true),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.SystemX86), true),
            (Environment.GetFolderPath(System.Environment.SpecialFolder.Windows), true)
        };
    }

    internal static class MDirectoriesExtensions
    {
        /// <summary>
        ///     <para>
        ///         Supports relative paths
        ///         <example>
        ///             "c:/ProgramData".IsSubPathOf("c:/") returns true
        ///         </example>
        ///     </para>
        /// </summary>
        public static bool IsSubPathOf(this string path, string baseDirPath)
        {
            string normalizedPath = Path.GetFullPath(path.Replace('/', '\\').WithEnding("\\"));

            string normalizedBaseDirPath = Path.GetFullPath(baseDirPath.Replace('/', '\\')
                .WithEnding("\\"));

            return normalizedPath.StartsWith(normalizedBaseDirPath, StringComparison.OrdinalIgnoreCase);
        }
        public static string WithEnding(this string str, string ending)
        {
            if (str == null)
                return ending;

            string result = str;

            // Append no characters up to the full ending, until the result ends with it
            for (int i = 0; i <= ending.Length; i++)
            {
                string tmp = result + Right(ending, i);
                if (tmp.EndsWith(ending))
                    return tmp;
            }

            return result;
        }

        /// <summary>
        /// Right part of string
        /// </summary>
        public static string Right(this string value, Int32 length)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length is less than zero");
            }

            return (length < value.Length) ? value.Substring(value.Length - length) : value;
        }
    }
}
