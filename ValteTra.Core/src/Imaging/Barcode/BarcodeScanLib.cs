/*
 * Reads barcodes from images, PDFs and other image files, and splits PDFs wherever the barcode
 * value changes, using one lazily built shared reader plus a second engine. Scanning paths call
 * SetupBarcodeReader first; it creates the static reader once and then rewrites its barcode types
 * and scan interval, so the settings from the latest call apply to every later scan. ReadFromImage
 * runs both engines on one image and merges their hits. PDFs are rendered or unpacked page by page
 * into images and fed through the same path. The singleton's constructor registers the engine
 * licenses once, and a separate set of helpers turns ECI markers in decoded text back into
 * characters through the GLI table.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.BarCode;
using Aspose.Pdf;
using Aspose.Pdf.Devices;
using DevExpress.Data.Filtering.Helpers;
using ValteTra.Core.Logging;
using Vintasoft.Barcode;
using File = System.IO.File;
using Image = System.Drawing.Image;

namespace ValteTra.Core.Imaging.Barcode
{
    /// <summary>
    /// Class to read barcode from .pdf or .tif files
    /// </summary>
    public class BarcodeScanLib
    {
        #region Implementation of Singleton pattern

        private static BarcodeScanLib _instance;

        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static BarcodeScanLib Instance
        {
            // Builds the instance on first access, which runs SetLicenseType through the
            // constructor; later reads return the same object.
            get { return _instance ?? (_instance = new BarcodeScanLib()); }
        }

        #endregion

        /// <summary>
        /// Passed with every log call so that entries are tagged with the scan module.
        /// </summary>
        private const LogModule LogModuleScan = LogModule.Scan;

        /// <summary>
        /// The BarcodeReader
        /// </summary>
        private static BarcodeReader _bcReader;

        /// <summary>
        /// Constructor
        /// </summary>
        private BarcodeScanLib()
        {
            // Registers the barcode and PDF licenses when the singleton is built; SetLicenseType
            // returns early on any repeat call.
            SetLicenseType();
        }

        /// <summary>
        /// GLI ---------------------------------------------
        /// </summary>

        private static readonly Dictionary<char, int> Gli0Char = new Dictionary<char, int>
        {
            {'A', 0}, {'a', 0}, {'0', 0}, {';', 0},
            {'B', 1}, {'b', 1}, {'1', 1}, {'<', 1},
            {'C', 2}, {'c', 2}, {'2', 2}, {'>', 2},
            {'D', 3}, {'d', 3}, {'3', 3}, {'@', 3},
            {'E', 4}, {'e', 4}, {'4', 4}, {'[', 4},
            {'F', 5}, {'f', 5}, {'5', 5}, {'\\', 5},
            {'G', 6}, {'g', 6}, {'6', 6}, {']', 6},
            {'H', 7}, {'h', 7}, {'7', 7}, {'_', 7},
            {'I', 8}, {'i', 8}, {'8', 8}, {'`', 8},
            {'J', 9}, {'j', 9}, {'9', 9}, {'~', 9},
            {'K', 10}, {'k', 10}, {'&', 10}, {'!', 10},
            {'L', 11}, {'l', 11}, {'\r', 11},
            {'M', 12}, {'m', 12}, {'\t', 12},
            {'N', 13}, {'n', 13}, {',', 13},
            {'O', 14}, {'o', 14}, {':', 14},
            {'P', 15}, {'p', 15}, {'#', 15}, {'\n', 15},
            {'Q', 16}, {'q', 16}, {'-', 16},
            {'R', 17}, {'r', 17}, {'.', 17},
            {'S', 18}, {'s', 18}, {'$', 18},
            {'T', 19}, {'t', 19}, {'/', 19},
            {'U', 20}, {'u', 20}, {'+', 20}, {'\"', 20},
            {'V', 21}, {'v', 21}, {'%', 21}, {'|', 21},
            {'W', 22}, {'w', 22}, {'*', 22},
            {'X', 23}, {'x', 23}, {'=', 23}, {'(', 23},
            {'Y', 24}, {'y', 24}, {'^', 24}, {')', 24},
            {'Z', 25}, {'z', 25}, {'?', 25},
            {' ', 26}, {'{', 26},
            {'}', 27},
            {'\'', 28}
        };

        /// <summary>
        /// Expands GLI/ECI markers in decoded text in a fixed order: ECI 901 and 913 pairs become
        /// single characters, text after ECI 026 is re-encoded, and ECI 900 markers are dropped.
        /// The table above maps each symbol to a value from 0 to 28, with upper case, lower case,
        /// digit and punctuation forms sharing a value.
        /// </summary>
        public static string DecodeGli(string input)
        {
            return DecodeEci900(DecodeEci000026(DecodeEci913(DecodeEci901(input))));
        }

        /// <summary>
        /// Replaces each '&lt;ECI000901&gt;' and the two characters after it with one char whose
        /// code is 30 × table(first) + table(second). For example, 'CF' gives 30×2+5 = 65, which is
        /// 'A'. A character missing from the table throws KeyNotFoundException.
        /// </summary>
        private static string DecodeEci901(string input)
        {
            var replaced = input;
            var eciRegex = new Regex("<ECI000901>(..)", RegexOptions.Compiled);
            foreach (Match match in eciRegex.Matches(input))
            {
                if (match.Groups.Count != 2) continue;

                var highD = match.Groups[1].Value[0];
                var lowD = match.Groups[1].Value[1];
                var highI = Gli0Char[highD];
                var lowI = Gli0Char[lowD];
                // The result ranges from 0 to 868 (30×28+28), so it always fits in a char.
                var charValue = (30 * Gli0Char[highD]) + Gli0Char[lowD];
                var c = (char)charValue;

                // String.Replace swaps every occurrence of the matched text, so a repeated marker
                // pair is fully handled in its first iteration and later matches of the same text
                // find nothing left to replace.
                replaced = replaced.Replace(match.Groups[0].Value, c.ToString());
                System.Console.WriteLine("found GLI 901: H:'{0}', L:'{1}' GLI0 lookup to H:'{2}', L:'{3}' => 30*H + L => {4} + {5} => 'ASCII {6} ({7})'", highD, lowD,
                    Gli0Char[highD], Gli0Char[lowD], highI * 30, lowI, charValue, c);
            }
            return replaced;
        }

        /// <summary>
        /// Applies the same two-character decoding as DecodeEci901, but to '&lt;ECI000913&gt;'
        /// markers: code = 30 × high + low.
        /// </summary>
        private static string DecodeEci913(string input)
        {
            var replaced = input;
            var eciRegex = new Regex("<ECI000913>(..)", RegexOptions.Compiled);
            foreach (Match match in eciRegex.Matches(input))
            {
                if (match.Groups.Count != 2) continue;

                var highD = match.Groups[1].Value[0];
                var lowD = match.Groups[1].Value[1];
                var highI = Gli0Char[highD];
                var lowI = Gli0Char[lowD];
                var charValue = (30 * Gli0Char[highD]) + Gli0Char[lowD];
                var c = (char)charValue;

                replaced = replaced.Replace(match.Groups[0].Value, c.ToString());
                System.Console.WriteLine("found GLI 901: H:'{0}', L:'{1}' GLI0 lookup to H:'{2}', L:'{3}' => 30*H + L => {4} + {5} => 'ASCII {6} ({7})'", highD, lowD,
                    Gli0Char[highD], Gli0Char[lowD], highI * 30, lowI, charValue, c);
            }
            return replaced;
        }

        /// <summary>
        /// Matches '&lt;ECI000026&gt;' plus everything after it up to the end of the line, because
        /// '.' stops at '\n'. Passes that whole match through ChangeSpecialUtf8Encoding and then
        /// deletes the marker text.
        /// </summary>
        private static string DecodeEci000026(string input)
        {
            var replaced = input;
            var eciRegex = new Regex("<ECI000026>(.+)", RegexOptions.Compiled);
            foreach (Match match in eciRegex.Matches(input))
            {
                if (match.Groups.Count != 2) continue;

                // Group 0 is used, so the marker itself goes through the conversion and is still
                // in the text until it is removed below.
                var utf8 = ChangeSpecialUtf8Encoding(match.Groups[0].Value, Encoding.UTF8, Encoding.Default);
                replaced = replaced.Replace(match.Groups[0].Value, utf8);
                // Strips every marker occurrence left in the text after the conversion.
                replaced = replaced.Replace("<ECI000026>", "");
            }
            return replaced;
        }


        /// <summary>
        /// Encodes the string with the target encoding, converts those bytes from the source
        /// encoding to the target encoding, and decodes the result with the target encoding. As
        /// called with UTF-8 to Default, this re-reads one-byte-per-char text as UTF-8. For
        /// example, if the default code page maps bytes C3 and A4 to 'Ã' and '¤', those two chars
        /// become 'ä'.
        /// </summary>
        private static string ChangeSpecialUtf8Encoding(string input, Encoding from, Encoding to)
        {
            var bytes = to.GetBytes(input);
            var utfBytes = Encoding.Convert(from, to, bytes);
            return to.GetString(utfBytes);
        }

        /// <summary>
        /// Removes '&lt;ECI000900&gt;' markers and leaves the surrounding text unchanged.
        /// </summary>
        private static string DecodeEci900(string input)
        {
            return input.Replace("<ECI000900>", "");
        }

        /// <summary>
        /// GLI ---------------------------------------------
        /// </summary>

        /// <summary>
        /// makes settings on the Barcode Reader
        /// </summary>
        private static void SetupBarcodeReader(BarcodeType scanBarcodeTypes, int scanInterval)
        {
            Log.Debug($"{nameof(SetupBarcodeReader)}(types: {scanBarcodeTypes}, interval: {scanInterval})", LogModuleScan);

            // The reader is built and tuned only once, and the settings inside this block persist
            // for the process. Types and interval below are rewritten on every call, so the latest
            // caller's values apply to later scans by any caller.
            if (_bcReader == null)
            {
                _bcReader = new BarcodeReader();
                var logicalProcessorCount = Environment.ProcessorCount;
                // Integer division rounds the extra half down: 8 logical processors give 8 + 4 =
                // 12 threads, and 3 give 3 + 1 = 4.
                _bcReader.Settings.MaximalThreadsCount = logicalProcessorCount + logicalProcessorCount / 2; // Minor improvement: we want to use 1.5 times of the available logical processor count.
                // The four directions are combined as flags, so bars in any of the four
                // orientations are scanned.
                _bcReader.Settings.ScanDirection = ScanDirection.Left2Right | ScanDirection.Right2Left | ScanDirection.Top2Bottom | ScanDirection.Bottom2Top;
                _bcReader.Settings.AutomaticRecognition = true;                //that's usually the fastest

                _bcReader.Settings.ThresholdIterations = 8;                      //check the specified count of thresholds (binarization algorithm iterations)
                _bcReader.Settings.ThresholdMode = ThresholdMode.Automatic;
                _bcReader.Settings.MinConfidence = 95;                                    //recognition rate : 95 % is for the good quality bitmap
                _bcReader.Settings.TryTransmitGS1Value = false;
                _bcReader.Settings.SearchDistortedDataMatrixBarcodes = true;
            }
            _bcReader.Settings.ScanBarcodeTypes = scanBarcodeTypes;
            _bcReader.Settings.ScanInterval = scanInterval;
        }


        /// <summary>
        /// Splits a PDF into files wherever the first barcode value on a page changes. Each page's
        /// embedded images are scanned rather than a rendering of the page, and the hits can be
        /// filtered. Pages without hits join the current part. When a page's first value differs
        /// from the running value, the pages collected so far are saved as name_start-end.pdf and a
        /// new part starts at that page. Whatever remains at the end is saved as name_last.pdf.
        /// </summary>
        public static void PdfSplit(string exportPath, string filename, BarcodeType scanBarcodeTypes, int scanInterval, string filterString)
        {
            SetupBarcodeReader(scanBarcodeTypes, scanInterval);
            var shortfilename = Path.GetFileNameWithoutExtension(filename);
            var startIndex = 1;
            // The output part under construction; it is replaced after each save and disposed at
            // the end.
            var newDoc = new Document();


            using (var doc = new Document(filename))
            {
                string oldValue = "";
                var foundBarcodes = new List<IDlBarcodeInfo>();

                // Aspose page and image collections are 1-based, hence the loops run from 1 to
                // Count inclusive.
                for (var page = 1; page <= doc.Pages.Count; page++)
                {
                    foundBarcodes.Clear();
                    var images = doc.Pages[page].Resources.Images;

                    for (var c = 1; c <= images.Count; c++)
                    {
                        using (var imageStream = new MemoryStream())
                        {
                            images[c].Save(imageStream, ImageFormat.Jpeg);
                            // Save leaves the position at the end of the written data; resetting
                            // it to 0 lets Image.FromStream read the image from its start.
                            imageStream.Position = 0;
                            using (var image = Image.FromStream(imageStream))
                            {
                                // Hits from every embedded image on the page are pooled together
                                // before filtering.
                                foundBarcodes.AddRange(BarcodeScanResult.GetBarcodes(ReadBarcodeData(image, scanBarcodeTypes, scanInterval)));
                            }
                        }
                    }

                    Console.WriteLine($"Page: {page}, Barcodes: {string.Join(", ", foundBarcodes.Select(x => x.Value))}");
                    // A blank or whitespace-only filter means no filtering.
                    if (!string.IsNullOrWhiteSpace(filterString))
                    {
                        foundBarcodes = ApplyFilterString(filterString, foundBarcodes);
                    }

                    // A page with no remaining hits is appended to the current part and cannot
                    // start a new part.
                    if (!foundBarcodes.Any())
                    {
                        Console.WriteLine($"add page {page}");
                        newDoc.Pages.Add(doc.Pages[page]);
                        continue;
                    }

                    // Only the first hit's value counts; a null value becomes an empty string.
                    var newValue = foundBarcodes.Select(x => x.Value).FirstOrDefault() ?? "";
                    // The first non-empty value seen becomes the running value, so the first
                    // barcode page never triggers a save.
                    if (oldValue == "" && newValue != "")
                    {
                        oldValue = newValue;
                    }
                    // Example: page 1 reads X, page 2 has no barcode, and page 3 reads Y. Pages
                    // 1–2 are saved as name_1-2.pdf, startIndex becomes 3, and page 3 opens the
                    // next part.
                    if (newValue != oldValue)
                    {
                        if (newDoc.Pages.Count > 0)
                        {
                            Console.WriteLine($"save {startIndex} - {page - 1}");
                            // The part covers startIndex through page − 1, which are the pages
                            // collected before the current one.
                            newDoc.Save(Path.Combine(exportPath, string.Format("{0}_{1}-{2}.pdf", shortfilename, startIndex, page - 1)));
                            var count = newDoc.Pages.Count;
                            // Delete(1) is repeated count times because indices shift down after
                            // each removal, which empties the collection.
                            for (int i = 0; i < count; i++)
                            {
                                newDoc.Pages.Delete(1);
                            }
                            newDoc.Pages.FreeMemory();
                            newDoc.FreeMemory();
                            newDoc.Dispose();
                            newDoc = new Document();
                            oldValue = newValue;
                            startIndex = page;
                        }
                    }
                    Console.WriteLine($"add page {page}");
                    newDoc.Pages.Add(doc.Pages[page]);
                }

                // The final part is named _last instead of by page range. A PDF with no value
                // change ends up entirely in this one file.
                if (newDoc.Pages.Count > 0)
                {
                    newDoc.Save(Path.Combine(exportPath, shortfilename + "_last.pdf"));
                }
            }
            // newDoc is created outside the using block, so it is released here after the source
            // document has closed.
            newDoc.FreeMemory();
            newDoc.Dispose();
        }

        /// <summary>
        /// converts a string to a BarcodeType by searching and parsing semicolon seperated value
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static BarcodeType BarcodeTypesByString(string input)
        {
            var result = BarcodeType.None;
            // Names are split on ';', empty entries are dropped, and the parsed values are OR-ed
            // together as flags, so an empty string yields BarcodeType.None. Parsing ignores case
            // and throws ArgumentException for a name that is not a member.
            var parts = input.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var part in parts)
            {
                var codetype = (BarcodeType)Enum.Parse(typeof(BarcodeType), part, true);
                result = result | codetype;
            }
            return result;
        }

        /// <summary>
        /// reads the pages from .pdf or .tif, converts them to .bmp and adds them to a List
        /// </summary>
        /// <param name="absoluteFilename">the full path to the .pdf or .tif file</param>
        /// <returns>a list of bitmaps</returns>
        public static IEnumerable<Image> ConvertPdfToImage(string absoluteFilename)
        {
            // Returns a new list of bitmaps, one per page in page order; disposing them is left to
            // the caller.
            var result = new List<Image>();
            var pDoc = new Document(absoluteFilename);
            for (int page = 1; page <= pDoc.Pages.Count; page++)
            {
                // Each page is written to a temporary '<source>.tmp' file next to the source,
                // overwritten for every page.
                using (var stream = new FileStream($"{absoluteFilename}.tmp", FileMode.Create))
                {
                    // Pages are rendered at 300 DPI, uncompressed, with blank pages kept, so the
                    // list holds one image per page.
                    var resolution = new Resolution(300);
                    // Prepare Tiff settings
                    var tiffSettings = new TiffSettings()
                    {
                        Compression = CompressionType.None,
                        Depth = ColorDepth.Default,
                        Shape = ShapeType.None,
                        SkipBlankPages = false
                    };
                    var device = new TiffDevice(resolution, tiffSettings)
                    {
                        RenderingOptions =
                        {
                            BarcodeOptimization = true
                        }
                    };
                    // Renders only the current page, since the first and last page arguments are
                    // both page.
                    device.Process(pDoc, page, page, stream);
                    stream.Close();
                }
                using (var bitmap = new Bitmap($"{absoluteFilename}.tmp"))
                {
                    // Copying into a new Bitmap detaches the result from the file, which a Bitmap
                    // loaded from a path keeps locked until disposed. This is what allows the temp
                    // file to be deleted right after.
                    result.Add(new Bitmap(bitmap));
                }
                File.Delete($"{absoluteFilename}.tmp");
            }
            return result;
        }

        /// <summary>
        /// Records which registration branch ran; Unknown means SetLicenseType has not run yet.
        /// </summary>
        public enum LicenseType
        {
            Unknown,
            Client,
            Server
        }

        /// <summary>
        /// Stores the Vintasoft Barcode Library license type which was used to register the Barcode Reader
        /// </summary>
        private static LicenseType _license = LicenseType.Unknown;

        /// <summary>
        /// Sets the Vintasoft Barcode Library license type to the Server license or to the Client license
        /// </summary>
        public static LicenseType SetLicenseType()
        {
            // Registration happens once: any later call returns the cached type without
            // registering again or reloading the license files.
            if (_license != LicenseType.Unknown) return _license;

            // An empty or null ServerName selects the client registration; any other value selects
            // the server registration.
            if (string.IsNullOrEmpty(BarcodeGlobalSettings.ServerName))
            {
                //Client license
                BarcodeGlobalSettings.RegisterBarcodeReader("Jane Example", "jane.example@company.example", "<VINTASOFT_CLIENT_LICENSE_KEY>");
                _license = LicenseType.Client;
            }
            else
            {
                //Server license
                _license = LicenseType.Server;
                BarcodeGlobalSettings.RegisterBarcodeReader("Example Company GmbH", "company.example", "<VINTASOFT_SERVER_LICENSE_KEY>");

              
            }
            // Both the PDF and barcode licenses are loaded from the same file, after either
            // branch.
            new Aspose.Pdf.License().SetLicense("Aspose.Total.lic");
            new Aspose.BarCode.License().SetLicense("Aspose.Total.lic");

            return _license;
        }


        /// <summary>
        /// checks an Image for barcode data
        /// </summary>
        /// <param name="image">an <see cref="T:System.Drawing.Image"/></param>
        /// <param name="scanBarcodeTypes"></param>
        /// <param name="scanInterval"></param>
        /// <returns>an <see cref="T:ValteTra.Imaging.Barcode.BarcodeScanResult"/> representing the barcode data contained in the image</returns>
        public static IEnumerable<BarcodeScanResult> ReadBarcodeData(Image image, BarcodeType scanBarcodeTypes, int scanInterval)
        {
            // Passes null as the filename so the main overload takes its image branch.
            return ReadBarcodeData(image, null, scanBarcodeTypes, scanInterval);
        }

        /// <summary>
        /// checks an Image for barcode data
        /// </summary>
        /// <param name="scanBarcodeTypes"></param>
        /// <param name="absoluteFilename">the full path to the .pdf or .tif file</param>
        /// <param name="scanInterval"></param>
        /// <returns>an <see cref="T:ValteTra.Imaging.Barcode.BarcodeScanResult"/> representing the barcode data contained in the image</returns>
        public static IEnumerable<BarcodeScanResult> ReadBarcodeData(string absoluteFilename, BarcodeType scanBarcodeTypes, int scanInterval)
        {
            // With a null image, the main overload chooses its path by the file extension.
            return ReadBarcodeData(null, absoluteFilename, scanBarcodeTypes, scanInterval);
        }

        /// <summary>
        /// Runs the shared reader and then the second engine on the same image, each in its own try
        /// block so that one failing does not stop the other. Returns exactly one result holding
        /// both engines' hits, concatenated without de-duplication, plus a clone of the image.
        /// Depends on SetupBarcodeReader having created the shared reader.
        /// </summary>
        private static IEnumerable<BarcodeScanResult> ReadFromImage(Image imageWithBarcode, BarcodeType scanBarcodeTypes, int scanInterval)
        {
            var barcodeResultList = new List<IDlBarcodeInfo>();

            Exception vintaSoftException = null;
            Exception asposeException = null;
            try
            {

                Log.Debug("begin barcode recognition. engine: VintaSoft", LogModuleScan);
                var sw = new Stopwatch();
                sw.Start();
                IBarcodeInfo[] barcodeInfos = _bcReader.ReadBarcodes(imageWithBarcode);

                sw.Stop();
                Log.Debug("end barcode recognition. engine: VintaSoft", LogModuleScan);
                // Every hit from this engine carries the same elapsed time, which is the duration
                // of the whole ReadBarcodes call.
                barcodeResultList.AddRange(barcodeInfos.Select(x => new GenericBarcodeInfo(x, sw.ElapsedMilliseconds)));
            }
            catch (Exception e)
            {
                vintaSoftException = e;
            }

            try
            {
                Log.Debug("begin barcode recognition. engine: Aspose", LogModuleScan);
                var aspose = BarcodeScanLibAspose.ReadBarcodeData(imageWithBarcode, scanBarcodeTypes, scanInterval, false);
                Log.Debug("end barcode recognition. engine: Aspose", LogModuleScan);
                barcodeResultList.AddRange(aspose);
            }
            catch (Exception e)
            {
                asposeException = e;
            }

            // If both engines fail, errors are logged; if one fails, a warning names it. In every
            // case the hits collected so far are still returned.
            if (vintaSoftException != null && asposeException != null)
            {
                Log.Error("Error while trying to recognize barcodes, both engines failed to execute as expected.", LogModuleScan);
                Log.Error("VintaSoft Error", vintaSoftException, LogModuleScan);
                Log.Error("Aspose Error", asposeException, LogModuleScan);
            }
            else if (vintaSoftException != null || asposeException != null)
            {
                string libraryName = vintaSoftException != null ? "VintaSoft" : "Aspose";
                var exception = vintaSoftException ?? asposeException;
                Log.Warn("one of two scan engines (" + libraryName + ") could not run the recognition as expected", exception, LogModuleScan);
            }

            // A result is returned even with no hits. The image is cloned so the result stays
            // valid after the caller disposes its own image.
            return new List<BarcodeScanResult>
            {
                new BarcodeScanResult()
                {
                    Barcodes = barcodeResultList,
                    Image = (Image)imageWithBarcode.Clone()
                }
            };
        }

        /// <summary>
        /// checks an Image for barcode data
        /// </summary>
        /// <param name="image">an <see cref="T:System.Drawing.Image"/></param>
        /// <param name="absoluteFilename">the full path to the .pdf or .tif file</param>
        /// <param name="scanBarcodeTypes"></param>
        /// <param name="scanInterval"></param>
        /// <returns>an <see cref="T:ValteTra.Imaging.Barcode.BarcodeScanResult"/> representing the barcode data contained in the image</returns>
        public static IEnumerable<BarcodeScanResult> ReadBarcodeData(Image image, string absoluteFilename, BarcodeType scanBarcodeTypes, int scanInterval)
        {
            // Configures the shared reader before any path. A non-null image takes priority, and
            // the filename is then ignored.
            SetupBarcodeReader(scanBarcodeTypes, scanInterval);
            if (image != null)
                return ReadFromImage(image, scanBarcodeTypes, scanInterval).ToList();

            // The extension check ignores case. A null filename gives a null extension and falls
            // through to the image-file branch.
            if (Path.GetExtension(absoluteFilename)?.ToLowerInvariant() == ".pdf")
            {
                Log.Debug("convert all pages from pdf to images", LogModuleScan);
                // Pages are rendered at 300 DPI and each page image is disposed after scanning.
                // Results without hits have their cloned image disposed, while kept results own
                // theirs.
                var converted = PdfToImageConverter.Convert(absoluteFilename, 300);
                Log.Debug("read barcodes from pages", LogModuleScan);
                var result = new List<BarcodeScanResult>();
                foreach (var pageImage in converted)
                {
                    using (pageImage)
                    {
                        var barcodeScanResults = ReadFromImage(pageImage, scanBarcodeTypes, scanInterval).ToList();
                        result.AddRange(barcodeScanResults.Where(x => x.Barcodes.Any()));
                        foreach (var discarded in barcodeScanResults.Where(x => !x.Barcodes.Any()))
                        {
                            discarded.Image?.Dispose();
                        }
                    }
                }
                return result;
            }
            // Non-PDF files are loaded and scanned through the image overload. The result holds a
            // clone, so disposing imageTmp on return does not affect it.
            using (var imageTmp = ImageReader.ReadSafeUnlockedImage(absoluteFilename))
            {
                return ReadBarcodeData(imageTmp, scanBarcodeTypes, scanInterval);
            }
        }


        /// <summary>
        /// Collects hits from two sources: whole pages rendered at 150 DPI, and each image embedded
        /// in the pages as read through PdfImageViewer. Only results with at least one hit are
        /// kept. A failure on one embedded image is printed and skipped, so the remaining images
        /// are still scanned. The viewer's page indices start at 0.
        /// </summary>
        private static IEnumerable<BarcodeScanResult> ReadFromPdf(BarcodeReader reader, string absoluteFilename, BarcodeType scanBarcodeTypes, int scanInterval)
        {
            var result = new List<BarcodeScanResult>();
            var converted = PdfToImageConverter.Convert(absoluteFilename, 150);
            foreach (var pageImage in converted)
            {
                var barcodeScanResults = ReadBarcodeData(pageImage, scanBarcodeTypes, scanInterval);
                result.AddRange(barcodeScanResults.Where(x => x.Barcodes.Any()));
            }
            using (var viewer = new PdfImageViewer(absoluteFilename))
            {
                for (int i = 0; i < viewer.PageCount; i++)
                {
                    var imageNames = viewer.GetImageNames(i);
                    foreach (var imageName in imageNames)
                    {
                        Console.WriteLine($"Page {i}, image {imageName}: ");
                        try
                        {
                            using (var image = viewer.GetImage(i, imageName))
                            {
                                var barcodeScanResults = ReadBarcodeData(image, scanBarcodeTypes, scanInterval).ToList();
                                result.AddRange(barcodeScanResults.Where(x => x.Barcodes.Any()));
                            }
                        }
                        catch(Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                }
            }
            return result;
        }

        #region filter

        /// <summary>
        /// Builds a DevExpress expression evaluator over the properties of IDlBarcodeInfo and keeps
        /// the items for which the criteria string is true, for example [Value] = 'X'.
        /// </summary>
        public static List<IDlBarcodeInfo> ApplyFilterString(string filterString, IList<IDlBarcodeInfo> data)
        {
            return new ExpressionEvaluator(TypeDescriptor.GetProperties(typeof(IDlBarcodeInfo)), filterString).Filter(data).Cast<IDlBarcodeInfo>().ToList();
        }
        #endregion

    }
}
