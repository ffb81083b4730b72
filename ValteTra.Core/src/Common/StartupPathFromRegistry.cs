using ValteTra.Core.Common.FolderBrowser;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

// ReSharper disable ArrangeAccessorOwnerBody

namespace ValteTra.Core.Common
{
    public static class StartupPathFromRegistry
    {
        /// <summary>
        /// Recomputed on every access, so each read goes through assembly lookup and URI parsing
        /// again.
        /// </summary>
        public static string StartupPath => GetExecutingDirectoryName();

        public static string ExecutablePath => AppDomain.CurrentDomain.BaseDirectory;

        // ClickOnce-Application: GetEntryAssembly().CodeBase isn't file://server.domain/path/name.exe
        // but http://server.domain/path/name.app/name.exe.

        public static DirectoryInfo GetExecutingDirectory()
        {
            // Preset an uri for fallback behavior.
            var assemblyUri = new Uri(AppDomain.CurrentDomain.BaseDirectory);

            // GetEntryAssembly is null when the process was started by unmanaged code. The
            // exception is swallowed and the BaseDirectory URI set above stays in effect.
            try
            {
                // assume there is a DefaultDomain.
                assemblyUri = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase);
            }
            catch (Exception)
            {
            }

            // Local usage (file://drive:/path/name.exe) or
            // in unc namespace (file://server/path/name.exe) or
            // global unc namespace (file://server.domain.tdl/path/name.exe)
            var file = new FileInfo(assemblyUri.IsFile || assemblyUri.IsUnc
                                        // Path.GetDirectoryName() would return the physical path on the executing machine.
                                        ? assemblyUri.LocalPath

                                        // CodeBase requested by http.
                                        // http://server.domain/path/name.app/name.exe
                                        :
                                        // e.g. http request.
                                        assemblyUri.AbsolutePath);

            // AbsolutePath is percent-encoded, so for file and UNC URIs the unescaped LocalPath is used. A
            // space arrives as "%20" and must become " " before FileInfo sees it.
            return file.Directory;
        }

        public static string GetExecutingDirectoryName()
        {
            return GetExecutingDirectory()?.FullName;
        }

        public static string AssemblyLocation<T>()
        {
            // Returns the folder of the assembly that defines T, which can differ from the entry
            // assembly's folder.
            return Path.GetDirectoryName(Assembly.GetAssembly(typeof(T)).Location);
        }
    }
}
