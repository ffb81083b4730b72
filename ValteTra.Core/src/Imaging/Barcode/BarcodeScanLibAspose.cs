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
        private static readonly Dictionary<BarcodeType, SingleDecodeType> _barcodeTypeMapping;

        static BarcodeScanLibAspose()
        {
            // Several keys map to the same decode type, so one flag set can yield duplicates. For
            // example, 524288 together with 4194304 gives EAN13 twice.
            _barcodeTypeMapping = new Dictionary<BarcodeType, SingleDecodeType> {
                { (BarcodeType)1L, DecodeType.Codabar },
                { (BarcodeType)2L, DecodeType.Code11 },
                { (BarcodeType)4L, DecodeType.Code128 },
                { (BarcodeType)8L, DecodeType.Standard2of5 },
                { (BarcodeType)16L, DecodeType.Interleaved2of5 },
                { (BarcodeType)32L, DecodeType.Code39Standard },
                { (BarcodeType)64L, DecodeType.Code93Standard },
                { (BarcodeType)128L, DecodeType.DatabarStackedOmniDirectional },
                { (BarcodeType)256L, DecodeType.DatabarExpandedStacked},
                { (BarcodeType)512L, DecodeType.UPCE},
                { (BarcodeType)4096L, DecodeType.Postnet},
                { (BarcodeType)8192L, DecodeType.Planet},
                { (BarcodeType)16384L, DecodeType.RM4SCC},
                { (BarcodeType)32768L, DecodeType.AustraliaPost},
                { (BarcodeType)65536L, DecodeType.PatchCode},
                { (BarcodeType)131072L, DecodeType.Pdf417},
                { (BarcodeType)262144L, DecodeType.CompactPdf417},
                { (BarcodeType)524288L, DecodeType.EAN13},
                { (BarcodeType)1048576L, DecodeType.EAN8},
                { (BarcodeType)2097152L, DecodeType.UPCA},
                { (BarcodeType)4194304L, DecodeType.EAN13},
                { (BarcodeType)4194816L, DecodeType.EAN13},
                { (BarcodeType)4718592L, DecodeType.EAN13},
                { (BarcodeType)5242880L, DecodeType.EAN8},
                { (BarcodeType)6291456L, DecodeType.EAN8},
                { (BarcodeType)8388608L, DecodeType.UPCE},
                { (BarcodeType)8389120L, DecodeType.UPCE},
                { (BarcodeType)8912896L, DecodeType.EAN13},
                { (BarcodeType)9437184L, DecodeType.EAN8},
                { (BarcodeType)10485760L, DecodeType.UPCA},
                { (BarcodeType)16777216L, DecodeType.DataMatrix},
                { (BarcodeType)33554432L, DecodeType.QR},
                { (BarcodeType)268435456L, DecodeType.DatabarOmniDirectional},
                { (BarcodeType)536870912L, DecodeType.DatabarLimited},
                { (BarcodeType)1073741824L, DecodeType.DatabarExpanded},
                { (BarcodeType)2147483648L, DecodeType.Aztec},
                { (BarcodeType)4294967296L, DecodeType.Pharmacode},
                { (BarcodeType)8589934592L, DecodeType.MSI},
                { (BarcodeType)34359738368L, DecodeType.MicroQR},
                { (BarcodeType)68719476736L, DecodeType.MaxiCode},
                { (BarcodeType)137438953472L, DecodeType.DutchKIX},
                { (BarcodeType)274877906944L, DecodeType.MicroPdf417},
                { (BarcodeType)549755813888L, DecodeType.Code32},
                { (BarcodeType)1099511627776L, DecodeType.RM4SCC},
                { (BarcodeType)2199023255552L, DecodeType.RM4SCC},
                { (BarcodeType)4398046511104L, DecodeType.IATA2of5},
                { (BarcodeType)8796093022208L, DecodeType.Matrix2of5},
                { (BarcodeType)17592186044416L, DecodeType.Code16K}
            };

            // These are process-wide settings for every BarCodeReader, applied once before this
            // class is first used. Threads are 1.5 times the core count, rounded down: 8 cores
            // give 12 and 3 cores give 4.
            int numberOfCores = Environment.ProcessorCount;
            BarCodeReader.ProcessorSettings.UseAllCores = true;
            BarCodeReader.ProcessorSettings.MaxAdditionalAllowedThreads = numberOfCores + numberOfCores / 2;
        }

        public static BaseDecodeType[] FromBarcodeTypes(BarcodeType barcodeTypes, bool ignorePdf417)
        {
            List<BaseDecodeType> result = new List<BaseDecodeType>();
            foreach (var item in _barcodeTypeMapping)
            {
                // Only the two keys paired with Pdf417 and CompactPdf417 are skipped. MicroPdf417
                // remains.
                if (!ignorePdf417 || ((long)item.Key != 131072L && (long)item.Key != 262144L))
                {
                    // Composite keys such as 4194816 match only when every bit they contain is
                    // set.
                    if (barcodeTypes.HasFlag(item.Key))
                    {
                        result.Add(item.Value);
                    }
                }
            }
            return result.ToArray();
        }

        public static BarcodeType FromSingleDecodeTypes(IEnumerable<SingleDecodeType> barcodeTypes)
        {
            // An empty input yields 0.
            return barcodeTypes.Aggregate((BarcodeType)0, (current, item) => current | FromSingleDecodeType(item));
        }

        public static BarcodeType FromSingleDecodeType(SingleDecodeType barcodeDecodeType)
        {
            // For a type listed under several keys, the first matching entry enumerated wins.
            // Unmapped types give 0.
            var searchResult = _barcodeTypeMapping.FirstOrDefault(x => x.Value.Equals(barcodeDecodeType));
            if (searchResult.Value == null)
                return (BarcodeType)0;
            return searchResult.Key;
        }

        public static IEnumerable<IDlBarcodeInfo> ReadBarcodeData(Image image, BarcodeType barcodeTypes, int scanInterval, bool ignorePdf417)
        {
            List<GenericBarcodeInfo> barcodes = new List<GenericBarcodeInfo>();

            var asposeBarcodeTypes = FromBarcodeTypes(barcodeTypes, ignorePdf417);

            // Returns early so that no reader is built with an empty type list.
            if (asposeBarcodeTypes != null && asposeBarcodeTypes.Length == 0)
                return barcodes;

            // The reader works on a copy, so the caller keeps ownership of image.
            using (Bitmap bitmap = new Bitmap(image))
            using (BarCodeReader reader = new BarCodeReader(bitmap, asposeBarcodeTypes))
            {
                reader.QualitySettings = QualitySettings.NormalQuality;

                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                // Only the read itself is timed. Every result receives the same total, not a
                // per-barcode time.
                var BarCodeResults = reader.ReadBarCodes();
                sw.Stop();

                // AddRange enumerates before the reader is disposed. The constructor needs this
                // because it reads reader.StripFNC.
                barcodes.AddRange(BarCodeResults.Select(barCodeResult => new GenericBarcodeInfo(reader, barCodeResult, sw.ElapsedMilliseconds))); ;
            }
            return barcodes;
        }

    }
}
