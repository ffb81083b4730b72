// Stand-in for the VintaSoft Barcode .NET SDK: the reader hands the image to ZXing.Net. ZXing has
// no reader for several of the flags (2 of 5 other than interleaved, Code 11, postal codes,
// Micro QR/PDF417, Pharmacode, Code 16K ...): those flags find nothing here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXingReader = ZXing.BarcodeReader;

namespace Vintasoft.Barcode
{
    public class ReaderSettings
    {
        public BarcodeType ScanBarcodeTypes { get; set; } = BarcodeType.Code128 | BarcodeType.Code39;
        public int ScanInterval { get; set; } = 5;
        public int MaximalThreadsCount { get; set; } = 1;
        public ScanDirection ScanDirection { get; set; } = ScanDirection.Left2Right | ScanDirection.Right2Left | ScanDirection.Top2Bottom | ScanDirection.Bottom2Top;
        public bool AutomaticRecognition { get; set; } = true;
        public int ThresholdIterations { get; set; } = 10;
        public ThresholdMode ThresholdMode { get; set; } = ThresholdMode.Automatic;
        public int MinConfidence { get; set; } = 95;
        public bool TryTransmitGS1Value { get; set; }
        public bool SearchDistortedDataMatrixBarcodes { get; set; }
    }

    public class BarcodeReader
    {
        private static readonly Dictionary<BarcodeType, BarcodeFormat> ToZxing = new Dictionary<BarcodeType, BarcodeFormat>
        {
            { BarcodeType.Codabar, BarcodeFormat.CODABAR },
            { BarcodeType.Code128, BarcodeFormat.CODE_128 },
            { BarcodeType.Interleaved2of5, BarcodeFormat.ITF },
            { BarcodeType.Code39, BarcodeFormat.CODE_39 },
            { BarcodeType.Code32, BarcodeFormat.CODE_39 },
            { BarcodeType.Code93, BarcodeFormat.CODE_93 },
            { BarcodeType.DataBarStacked, BarcodeFormat.RSS_14 },
            { BarcodeType.DataBar, BarcodeFormat.RSS_14 },
            { BarcodeType.DataBarExpandedStacked, BarcodeFormat.RSS_EXPANDED },
            { BarcodeType.DataBarExpanded, BarcodeFormat.RSS_EXPANDED },
            { BarcodeType.UPCE, BarcodeFormat.UPC_E },
            { BarcodeType.UPCA, BarcodeFormat.UPC_A },
            { BarcodeType.EAN13, BarcodeFormat.EAN_13 },
            { BarcodeType.EAN8, BarcodeFormat.EAN_8 },
            { BarcodeType.PDF417, BarcodeFormat.PDF_417 },
            { BarcodeType.PDF417Compact, BarcodeFormat.PDF_417 },
            { BarcodeType.DataMatrix, BarcodeFormat.DATA_MATRIX },
            { BarcodeType.QR, BarcodeFormat.QR_CODE },
            { BarcodeType.Aztec, BarcodeFormat.AZTEC },
            { BarcodeType.MSI, BarcodeFormat.MSI },
            { BarcodeType.MaxiCode, BarcodeFormat.MAXICODE }
        };

        private static readonly Dictionary<BarcodeFormat, BarcodeType> FromZxing = new Dictionary<BarcodeFormat, BarcodeType>
        {
            { BarcodeFormat.CODABAR, BarcodeType.Codabar },
            { BarcodeFormat.CODE_128, BarcodeType.Code128 },
            { BarcodeFormat.ITF, BarcodeType.Interleaved2of5 },
            { BarcodeFormat.CODE_39, BarcodeType.Code39 },
            { BarcodeFormat.CODE_93, BarcodeType.Code93 },
            { BarcodeFormat.RSS_14, BarcodeType.DataBar },
            { BarcodeFormat.RSS_EXPANDED, BarcodeType.DataBarExpanded },
            { BarcodeFormat.UPC_E, BarcodeType.UPCE },
            { BarcodeFormat.UPC_A, BarcodeType.UPCA },
            { BarcodeFormat.EAN_13, BarcodeType.EAN13 },
            { BarcodeFormat.EAN_8, BarcodeType.EAN8 },
            { BarcodeFormat.PDF_417, BarcodeType.PDF417 },
            { BarcodeFormat.DATA_MATRIX, BarcodeType.DataMatrix },
            { BarcodeFormat.QR_CODE, BarcodeType.QR },
            { BarcodeFormat.AZTEC, BarcodeType.Aztec },
            { BarcodeFormat.MSI, BarcodeType.MSI },
            { BarcodeFormat.MAXICODE, BarcodeType.MaxiCode }
        };

        public ReaderSettings Settings { get; } = new ReaderSettings();

        public IBarcodeInfo[] ReadBarcodes(Image image)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            var formats = ToZxing.Where(x => (Settings.ScanBarcodeTypes & x.Key) == x.Key).Select(x => x.Value).Distinct().ToList();
            if (formats.Count == 0) return new IBarcodeInfo[0];

            var reader = new ZXingReader { AutoRotate = true };
            reader.Options.PossibleFormats = formats;
            reader.Options.TryHarder = true;
            Result[] results;
            using (var bitmap = new Bitmap(image))
            {
                results = reader.DecodeMultiple(bitmap) ?? new Result[0];
            }
            return results.Select(ToInfo).ToArray();
        }

        private static IBarcodeInfo ToInfo(Result result)
        {
            FromZxing.TryGetValue(result.BarcodeFormat, out var type);
            var is1D = (result.BarcodeFormat & BarcodeFormat.All_1D) != 0;
            var points = (result.ResultPoints ?? new ResultPoint[0]).Where(p => p != null)
                .Select(p => new Point((int)Math.Round(p.X), (int)Math.Round(p.Y))).ToArray();
            return new BarcodeInfo
            {
                BarcodeType = type,
                BarcodeInfoClass = is1D ? BarcodeInfoClass.Linear : BarcodeInfoClass.TwoDimensional,
                Confidence = 100,
                ReadingQuality = 1,
                Direction = DirectionOf(points),
                Threshold = 0,
                Value = result.Text,
                ValueItems = new BarcodeInfo.ValueItemBase[] { new BarcodeInfo.TextValueItem(result.Text) },
                Region = new RegionOfBarcode(points)
            };
        }

        /// <summary>The reading direction, from the first to the last point ZXing reports.</summary>
        private static ScanDirection DirectionOf(Point[] points)
        {
            if (points.Length < 2) return ScanDirection.Left2Right;
            var dx = points[points.Length - 1].X - points[0].X;
            var dy = points[points.Length - 1].Y - points[0].Y;
            if (Math.Abs(dx) >= Math.Abs(dy)) return dx >= 0 ? ScanDirection.Left2Right : ScanDirection.Right2Left;
            return dy >= 0 ? ScanDirection.Top2Bottom : ScanDirection.Bottom2Top;
        }
    }
}
