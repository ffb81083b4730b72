/*
 * Converts between the BarcodeType flag enum and Aspose decode types, and runs Aspose recognition
 * on an image. One static table drives both directions. FromBarcodeTypes walks it to collect
 * decode types for a flag set, and FromSingleDecodeType searches its values to get back a flag.
 * ReadBarcodeData converts the requested flags and stops early with an empty list when nothing
 * maps. Otherwise it reads every barcode from a copy of the image and wraps each hit in
 * GenericBarcodeInfo. The static constructor also changes Aspose's process-wide processor
 * settings, which apply from the first use of any member of this class.
 */
using Aspose.BarCode.BarCodeRecognition;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Vintasoft.Barcode;

namespace ValteTra.Core.Imaging.Barcode
{
    public class BarcodeScanLibAspose
    {
        /// <summary>
        /// Filled once in the static constructor and only read afterwards; keys are BarcodeType
        /// flags and values are Aspose decode types.
        /// </summary>
        private static readonly Dictionary<BarcodeType, SingleDecodeType> _barcodeTypeMapping;

        static BarcodeScanLibAspose()
        {
            // Several keys map to the same decode type, so one flag set can yield duplicates. For
            // example, BarcodeType.EAN13 together with BarcodeType.Plus2 gives DecodeType.EAN13
            // twice.
            _barcodeTypeMapping = new Dictionary<BarcodeType, SingleDecodeType> {
                { BarcodeType.Codabar, DecodeType.Codabar },
                { BarcodeType.Code11, DecodeType.Code11 },
                { BarcodeType.Code128, DecodeType.Code128 },
                { BarcodeType.Standard2of5, DecodeType.Standard2of5 },
                { BarcodeType.Interleaved2of5, DecodeType.Interleaved2of5 },
                { BarcodeType.Code39, DecodeType.Code39Standard },
                { BarcodeType.Code93, DecodeType.Code93Standard },
                { BarcodeType.DataBarStacked, DecodeType.DatabarStackedOmniDirectional },
                { BarcodeType.DataBarExpandedStacked, DecodeType.DatabarExpandedStacked},
                { BarcodeType.UPCE, DecodeType.UPCE},
                { BarcodeType.Postnet, DecodeType.Postnet},
                { BarcodeType.Planet, DecodeType.Planet},
                { BarcodeType.RM4SCC, DecodeType.RM4SCC},
                { BarcodeType.AustraliaPost, DecodeType.AustraliaPost},
                { BarcodeType.PatchCode, DecodeType.PatchCode},
                { BarcodeType.PDF417, DecodeType.Pdf417},
                { BarcodeType.PDF417Compact, DecodeType.CompactPdf417},
                { BarcodeType.EAN13, DecodeType.EAN13},
                { BarcodeType.EAN8, DecodeType.EAN8},
                { BarcodeType.UPCA, DecodeType.UPCA},
                { BarcodeType.Plus2, DecodeType.EAN13},
                { BarcodeType.UPCEPlus2, DecodeType.EAN13},
                { BarcodeType.EAN13Plus2, DecodeType.EAN13},
                { BarcodeType.EAN8Plus2, DecodeType.EAN8},
                { BarcodeType.UPCAPlus2, DecodeType.EAN8},
                { BarcodeType.Plus5, DecodeType.UPCE},
                { BarcodeType.UPCEPlus5, DecodeType.UPCE},
                { BarcodeType.EAN13Plus5, DecodeType.EAN13},
                { BarcodeType.EAN8Plus5, DecodeType.EAN8},
                { BarcodeType.UPCAPlus5, DecodeType.UPCA},
                { BarcodeType.DataMatrix, DecodeType.DataMatrix},
                { BarcodeType.QR, DecodeType.QR},
                { BarcodeType.DataBar, DecodeType.DatabarOmniDirectional},
                { BarcodeType.DataBarLimited, DecodeType.DatabarLimited},
                { BarcodeType.DataBarExpanded, DecodeType.DatabarExpanded},
                { BarcodeType.Aztec, DecodeType.Aztec},
                { BarcodeType.Pharmacode, DecodeType.Pharmacode},
                { BarcodeType.MSI, DecodeType.MSI},
                { BarcodeType.MicroQR, DecodeType.MicroQR},
                { BarcodeType.MaxiCode, DecodeType.MaxiCode},
                { BarcodeType.DutchKIX, DecodeType.DutchKIX},
                { BarcodeType.MicroPDF417, DecodeType.MicroPdf417},
                { BarcodeType.Code32, DecodeType.Code32},
                { BarcodeType.Mailmark4StateC, DecodeType.RM4SCC},
                { BarcodeType.Mailmark4StateL, DecodeType.RM4SCC},
                { BarcodeType.IATA2of5, DecodeType.IATA2of5},
                { BarcodeType.Matrix2of5, DecodeType.Matrix2of5},
                { BarcodeType.Code16K, DecodeType.Code16K}
            };

            // The thread limit is the core count plus half of it, with integer division: 8 cores
            // give 8 + 4 = 12 and 3 cores give 3 + 1 = 4.
            int numberOfCores = Environment.ProcessorCount;
            // These are static settings on BarCodeReader, so they affect every reader in the
            // process, not only the ones created here.
            BarCodeReader.ProcessorSettings.UseAllCores = true;
            BarCodeReader.ProcessorSettings.MaxAdditionalAllowedThreads = numberOfCores + numberOfCores / 2;
        }

        /// <summary>
        /// Returns a new array that is empty, not null, when no flag matches.
        /// </summary>
        public static BaseDecodeType[] FromBarcodeTypes(BarcodeType barcodeTypes, bool ignorePdf417)
        {
            List<BaseDecodeType> result = new List<BaseDecodeType>();
            foreach (var item in _barcodeTypeMapping)
            {
                // The exclusion covers only PDF417 and PDF417Compact; MicroPDF417 is still
                // collected when it is requested.
                if (!ignorePdf417 || (item.Key != BarcodeType.PDF417 && item.Key != BarcodeType.PDF417Compact))
                {
                    // Composite keys such as UPCEPlus2 match only when every bit they contain is
                    // set.
                    if (barcodeTypes.HasFlag(item.Key))
                    {
                        result.Add(item.Value);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Unmapped decode types add None, so they drop out of the union; for example Code128 and
        /// QR results combine into BarcodeType.Code128 | BarcodeType.QR.
        /// </summary>
        public static BarcodeType FromSingleDecodeTypes(IEnumerable<SingleDecodeType> barcodeTypes)
        {
            // An empty input yields None.
            return barcodeTypes.Aggregate(BarcodeType.None, (current, item) => current | FromSingleDecodeType(item));
        }

        public static BarcodeType FromSingleDecodeType(SingleDecodeType barcodeDecodeType)
        {
            // For a type listed under several keys, the first matching entry enumerated wins.
            // Unmapped types give None.
            var searchResult = _barcodeTypeMapping.FirstOrDefault(x => x.Value.Equals(barcodeDecodeType));
            // A failed search returns the default pair, whose reference-typed Value is null, so
            // that null is the only sign of no match.
            if (searchResult.Value == null)
                return BarcodeType.None;
            return searchResult.Key;
        }

        /// <summary>
        /// Each returned item carries the same duration, which is the time spent in the single
        /// ReadBarCodes call.
        /// </summary>
        public static IEnumerable<IDlBarcodeInfo> ReadBarcodeData(Image image, BarcodeType barcodeTypes, int scanInterval, bool ignorePdf417)
        {
            List<GenericBarcodeInfo> barcodes = new List<GenericBarcodeInfo>();

            var asposeBarcodeTypes = FromBarcodeTypes(barcodeTypes, ignorePdf417);

            // This saves copying the image and building a reader when no requested type maps; for
            // example, PDF417 alone with ignorePdf417 true ends here with an empty list.
            if (asposeBarcodeTypes != null && asposeBarcodeTypes.Length == 0)
                return barcodes;

            // The reader works on its own Bitmap copy, which is disposed here, so the caller's
            // image stays the caller's to dispose.
            using (Bitmap bitmap = new Bitmap(image))
            using (BarCodeReader reader = new BarCodeReader(bitmap, asposeBarcodeTypes))
            {
                reader.QualitySettings = QualitySettings.NormalQuality;

                // Only the recognition call is timed; copying the image and building the reader
                // are not counted.
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var barCodeResults = reader.ReadBarCodes();
                sw.Stop();

                // AddRange runs the lazy Select inside the using block, so the reader is still
                // alive when each GenericBarcodeInfo reads its StripFNC setting.
                barcodes.AddRange(barCodeResults.Select(barCodeResult => new GenericBarcodeInfo(reader, barCodeResult, sw.ElapsedMilliseconds)));
            }
            return barcodes;
        }

    }
}
