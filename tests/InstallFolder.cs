using System.IO;
using System.Linq;
using log4net.Appender;
using log4net.Config;
using ValteTra.Core.Common;

namespace ValteTra.Tests
{
    /// <summary>
    /// The install folder the tests run in (StartupPath): the outside programs that the code starts by path,
    /// copied from build/ as a setup puts them beside the exes, and the program's log as it writes it.
    /// </summary>
    internal static class InstallFolder
    {
        /// <summary>The repository's build/ folder, where every program of the solution lands.</summary>
        public static readonly string Build = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(InstallFolder).Assembly.Location), "..", "..", "..", "build"));

        /// <summary>Copies build/&lt;folder&gt; (gsprint, pdfconverter) into the install folder.</summary>
        public static void AddProgram(string folder)
        {
            var target = Path.Combine(StartupPathFromRegistry.StartupPath, folder);
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(Path.Combine(Build, folder)))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
        }

        /// <summary>From now on, what the program logs (log4net, as its Config/log4net.config sets it up) is kept here too.</summary>
        public static MemoryAppender CaptureLog()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(InstallFolder).Assembly), log);
            return log;
        }

        public static string Text(this MemoryAppender log) =>
            string.Join("\n", log.GetEvents().Select(e => e.RenderedMessage));

        /// <summary>What gsbatchprintc.exe answered, as the callers log it ("output: printed ...").</summary>
        public static string[] PrintedLines(MemoryAppender log) =>
            log.Text().Split('\n').Where(l => l.StartsWith("output: printed ")).ToArray();
    }
}
