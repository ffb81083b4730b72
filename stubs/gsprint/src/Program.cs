// Stand-in for gsbatchprintc.exe (Ghostscript's batch printer for Windows): there is no printing
// device, so it opens the PDF named by /F and writes one line saying what would have been printed.
// Known switches: /N format, /O 1 (portrait) or 2 (landscape), /I tray, /F file, /P printer; any
// other argument is passed through into the output line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UglyToad.PdfPig;

namespace GsBatchPrint
{
    public static class Program
    {
        private static readonly string[] Switches = { "/N", "/O", "/I", "/F", "/P" };

        public static int Main(string[] args)
        {
            BesideExe.LoadLibrariesFromHere();
            return Run(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Run(string[] args)
        {
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var extra = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (Array.IndexOf(Switches, args[i].ToUpperInvariant()) >= 0 && i + 1 < args.Length)
                    options[args[i]] = args[++i];
                else
                    extra.Add(args[i]);
            }

            if (!options.TryGetValue("/F", out var file) || file.Length == 0)
                return Fail("no file given (/F)");
            if (!File.Exists(file))
                return Fail("file not found: " + file);

            int pages;
            try
            {
                using (var document = PdfDocument.Open(file))
                    pages = document.NumberOfPages;
            }
            catch (Exception e)
            {
                return Fail("cannot read " + file + ": " + e.Message);
            }

            options.TryGetValue("/P", out var printer);
            options.TryGetValue("/N", out var format);
            options.TryGetValue("/O", out var orientation);
            orientation = orientation == "1" ? "portrait" : orientation == "2" ? "landscape"
                : orientation == null ? "default orientation" : "orientation " + orientation;
            var line = $"printed {file}: {pages} page{(pages == 1 ? "" : "s")} on \"{printer}\" {format ?? "default format"} {orientation}";
            if (options.TryGetValue("/I", out var tray))
                line += $" tray \"{tray}\"";
            if (extra.Count > 0)
                line += " " + string.Join(" ", extra);
            Console.Out.WriteLine(line);
            return 0;
        }

        private static int Fail(string reason)
        {
            Console.Error.WriteLine("gsbatchprintc: " + reason);
            return 1;
        }
    }
}
