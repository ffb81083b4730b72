/*
 * Turns a file event into a temp file and a mode for further handling. GetMode derives the mode
 * from the folder the file landed in, and GetFileType chooses how the content is handled. PDFs may
 * first be offered for direct printing, then scanned for barcodes, with PDF-to-XML text extraction
 * as the fallback. Images must contain barcodes, and any other file is moved unchanged. Each
 * successful path writes or moves its result into MDirectories.Tmp under a clock-based name and
 * removes the source. A failed path sets only Abort.
 */
using DevExpress.XtraEditors;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Imaging;
using ValteTra.Core.Imaging.Barcode;
using ValteTra.Core.Logging;
using ValteTra.Core.PdfConverter;
using ValteTra.Core.Printer;
using log4net;
using Messenger.Modules.bridania;
using Messenger.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Messenger
{
    /// <summary>
    /// Turns one dropped file into a temp file for a given Imedmode. Callers must check Abort
    /// before using BridaniaMode or Filename, because an aborted result leaves both unset.
    /// </summary>
    public class OrderEntryTrigger
    {
        private static readonly ILog Log = LogManager.GetLogger((MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>
        /// Compared after the extension is lower-cased, so entries must stay lower case and keep
        /// their leading dot.
        /// </summary>
        protected static List<string> ImageTypes = new List<string> { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

        protected enum FileType
        {
            Pdf,
            Image,
            Other
        }

        /// <summary>
        /// The name comes only from the clock: the tick count's hash in hex plus the suffix. For
        /// example, a hash of 0x1A2B with ".xml" gives "1A2B.xml". Callers therefore overwrite, or
        /// first delete, any file already under that name.
        /// </summary>
        public static string GetUniqueFilename(string suffix = "")
        {
            return $"{DateTime.Now.Ticks.GetHashCode():X}{suffix}";
        }

        /// <summary>
        /// Both sides are normalized with GetFullPath and compared as exact strings, so a file in a
        /// nested subfolder, or in a folder spelled with different case, stays in Orderentry.
        /// </summary>
        public static Imedmode GetMode(DlAppConfig mainCfg, FileSystemEventArgs e)
        {
            var imedmode = Imedmode.Orderentry;

            var curDir = Path.GetDirectoryName(e.FullPath);
            // GetDirectoryName yields null for a root path, so a file dropped on a drive root
            // keeps the default mode.
            if (curDir == null) return imedmode;
            var filePath = Path.GetFullPath(curDir);

            var tmpPathResult = Path.GetFullPath(Path.Combine(mainCfg.AnfoPath(), MDirectories.OpenBridaniaResultSubdir));
            var tmpPathOrganizer = Path.GetFullPath(Path.Combine(mainCfg.AnfoPath(), MDirectories.OpenBridaniaOrganizerSubdir));
            if (filePath == tmpPathResult)
            {
                imedmode = Imedmode.Result;
            }
            else if (filePath == tmpPathOrganizer)
            {
                imedmode = Imedmode.Organizer;
            }

            return imedmode;
        }

        public class ReturnValue
        {
            public Imedmode BridaniaMode { get; set; }
            public string Filename { get; set; }
            public bool Abort { get; set; }
        }

        public static ReturnValue HandleTrigger(DlAppConfig mainCfg, FileSystemEventArgs e)
        {
            // A file that is gone by the time it is handled aborts with neither mode nor filename
            // set.
            if (!File.Exists(e.FullPath)) return new ReturnValue { Abort = true };

            var imedmode = GetMode(mainCfg, e);
            var filetype = GetFileType(e.Name);

            switch (filetype)
            {
                case FileType.Pdf:
                    // The print question must come first, because choosing print deletes the file
                    // and ends handling before any scan.
                    if (mainCfg.ANFO_ASK_PRINT_OR_ORDERENTRY)
                    {
                        if (AskForOrderEntryAndAbort(e, mainCfg)) return new ReturnValue { Abort = true };
                    }

                    // When scanning is required, a PDF without barcodes shows a message and
                    // aborts. Otherwise the silent scan below runs first, and its abort leads to
                    // text extraction.
                    if (mainCfg.ANFO_SCAN_BARCODE)
                    {
                        return SendFileScanBarcode(mainCfg, e, imedmode, true, 5);
                    }

                    var scanRv = SendFileScanBarcode(mainCfg, e, imedmode, false, 5);
                    if (!scanRv.Abort)
                    {
                        return scanRv;
                    }
                    else
                    {
                        return SendFilePdf2Xml(mainCfg, e, imedmode);
                    }
                case FileType.Image:
                    // Images have no text fallback, so an image without barcodes always shows the
                    // message and aborts.
                    return SendFileScanBarcode(mainCfg, e, imedmode, true, 5);
                default:
                    // Files with no extension also land here, because an empty extension matches
                    // neither case.
                    return SendFileAsIs(e, imedmode);
            }
        }

        /// <summary>
        /// Returns true only for OK together with Print. The PDF is then printed with format A5
        /// when configured as "A5" (otherwise A4), portrait for "P" (otherwise landscape), and then
        /// deleted. Cancel, or choosing order entry, returns false and lets processing continue.
        /// </summary>
        private static bool AskForOrderEntryAndAbort(FileSystemEventArgs e, DlAppConfig mainCfg)
        {
            using (var dlgAskOrderEntry = new DlgAskOrderEntry { ShowInTaskbar = true })
                if (dlgAskOrderEntry.ShowDialog() == System.Windows.Forms.DialogResult.OK && dlgAskOrderEntry.ChoosenMode == DlgAskOrderEntry.ChoosenModus.Print)
                {
                    Log.Info("user choosed direct print", LogModule.OrderEntry);
                    GhostScriptPrint.PrintPdf(new GhostScriptPrint.PrintArguments
                    {
                        FileName = e.FullPath,
                        PageFormat = mainCfg.ANFO_ASK_PRINT_OR_ORDERENTRY_PAGEFORMAT == "A5" ? GhostScriptPrint.PageFormat.A5 : GhostScriptPrint.PageFormat.A4,
                        PageOrientation = mainCfg.ANFO_ASK_PRINT_OR_ORDERENTRY_PAGEORIENTATION == "P" ? GhostScriptPrint.PageOrientation.Portrait : GhostScriptPrint.PageOrientation.Landscape,
                        Printer = mainCfg.ANFO_ASK_PRINT_OR_ORDERENTRY_PRINTER,
                        AdditionalPrinterArguments = ""
                    });
                    File.Delete(e.FullPath);
                    return true;
                }

            return false;
        }

        /// <summary>
        /// The content must be read before the source is deleted. The result is written into the
        /// temp directory.
        /// </summary>
        private static ReturnValue SendFilePdf2Xml(DlAppConfig mainCfg, FileSystemEventArgs e, Imedmode imedmode)
        {
            var uniqueFilename = MDirectories.Tmp + "\\" + GetUniqueFilename(".xml");
            var content = PdfConverter.GetContent(EnumPdfConverter.PdfToXml, e.FullPath);

            try
            {
                // A failed delete is ignored so that the extracted content is still written.
                File.Delete(e.FullPath);
            }
            catch (Exception)
            {
                // ignored
            }

            File.WriteAllText(uniqueFilename, content, Encoding.Default);

            return new ReturnValue { Abort = false, BridaniaMode = imedmode, Filename = uniqueFilename };
        }
        private static ReturnValue SendFileScanBarcode(DlAppConfig mainCfg, FileSystemEventArgs e, Imedmode imedmode, bool showErrorMessage, int scanInterval)
        {
            var result = new StringBuilder();
            // The temp name keeps the source extension even though the file will hold barcode text
            // lines.
            var uniqueFilename = MDirectories.Tmp + "\\" + GetUniqueFilename(Path.GetExtension(e.FullPath));

            var scanResults = BarcodeScanLib.ReadBarcodeData(e.FullPath, mainCfg.GetBarcodeTypeByConfig(), scanInterval);
            var barcodeResults = BarcodeScanResult.GetBarcodes(scanResults).ToList();

            // The source is left untouched on this path, which lets the PDF branch still run text
            // extraction on it after a silent scan fails.
            if (!barcodeResults.Any())
            {
                if (showErrorMessage) XtraMessageBox.Show("no valid barcodes found");
                return new ReturnValue { Abort = true };
            }

            foreach (var foundedBarcode in barcodeResults)
            {
                // Writes one line per barcode; a barcode of type T with value 4711 becomes
                // "T|4711".
                result.AppendLine($"{foundedBarcode.BarcodeType}|{foundedBarcode.Value}");
            }

            try
            {
                File.Delete(e.FullPath);
            }
            catch (Exception)
            {
                // ignored
            }

            File.WriteAllText(uniqueFilename, result.ToString(), Encoding.Default);
            return new ReturnValue { Abort = false, BridaniaMode = imedmode, Filename = uniqueFilename };
        }
        private static ReturnValue SendFileAsIs(FileSystemEventArgs e, Imedmode imedmode)
        {
            var uniqueFilename = MDirectories.Tmp + "\\" + GetUniqueFilename(Path.GetExtension(e.FullPath));

            // File.Move throws when the destination exists, so a file left under the generated
            // name is removed first.
            if (File.Exists(uniqueFilename))
            {
                File.Delete(uniqueFilename);
            }
            // Moving instead of copying takes the file out of its source folder without a separate
            // delete.
            File.Move(e.FullPath, uniqueFilename);

            Log.Debug($"ORDERENTRY: move file {e.FullPath} to {uniqueFilename}");
            return new ReturnValue { Abort = false, BridaniaMode = imedmode, Filename = uniqueFilename };
        }
        private static FileType GetFileType(string filename)
        {
            // The null-conditional covers a null name; Path.GetExtension returns null only for
            // null input, which then falls to Other.
            switch (Path.GetExtension(filename)?.ToLowerInvariant())
            {
                case ".pdf": return FileType.Pdf;
                case var ext when ImageTypes.Contains(ext): return FileType.Image;
                default: return FileType.Other;
            }
        }
    }
}
