// Stand-in for Aspose.BarCode for .NET: the reader hands the bitmap to ZXing.Net. Types that ZXing
// cannot read find nothing. ReadingQuality is always 100: ZXing reports no quality.
using System;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXingReader = ZXing.BarcodeReader;

namespace Aspose.BarCode.BarCodeRecognition
{
    public class ProcessorSettings
    {
        public bool UseAllCores { get; set; } = true;
        public int MaxAdditionalAllowedThreads { get; set; }
    }

    public class QualitySettings
    {
        public static QualitySettings NormalQuality => new QualitySettings { TryHarder = true };

        internal bool TryHarder { get; set; } = true;
    }

    public class BarCodeRegionParameters
    {
        public BarCodeRegionParameters(Point[] points)
        {
            Points = points;
        }

        public Point[] Points { get; }
    }

    public class BarCodeResult
    {
        public SingleDecodeType CodeType { get; internal set; }
        public string CodeText { get; internal set; }
        public double ReadingQuality { get; internal set; }
        public BarCodeRegionParameters Region { get; internal set; }
    }

    public class BarCodeReader : IDisposable
    {
        private readonly Bitmap _bitmap;
        private readonly SingleDecodeType[] _types;
        private BarCodeResult[] _results;
        private int _current = -1;

        public static ProcessorSettings ProcessorSettings { get; } = new ProcessorSettings();

        public BarCodeReader(Bitmap image, params BaseDecodeType[] decodeTypes)
        {
            _bitmap = image ?? throw new ArgumentNullException(nameof(image));
            _types = DecodeType.Expand(decodeTypes == null || decodeTypes.Length == 0 ? new BaseDecodeType[] { DecodeType.AllSupportedTypes } : decodeTypes).ToArray();
        }

        public QualitySettings QualitySettings { get; set; } = QualitySettings.NormalQuality;

        /// <summary>True: FNC characters are left out of the code text.</summary>
        public bool StripFNC { get; set; } = true;

        public BarCodeResult[] ReadBarCodes()
        {
            var formats = _types.Where(x => x.Format.HasValue).Select(x => x.Format.Value).Distinct().ToList();
            if (formats.Count == 0) return _results = new BarCodeResult[0];
            var reader = new ZXingReader { AutoRotate = true };
            reader.Options.PossibleFormats = formats;
            reader.Options.TryHarder = QualitySettings.TryHarder;
            reader.Options.AssumeGS1 = !StripFNC;
            var found = reader.DecodeMultiple(_bitmap) ?? new Result[0];
            _results = found.Select(r => new BarCodeResult
            {
                CodeType = DecodeType.FromFormat(r.BarcodeFormat),
                CodeText = r.Text,
                ReadingQuality = 100,
                Region = new BarCodeRegionParameters((r.ResultPoints ?? new ResultPoint[0]).Where(p => p != null)
                    .Select(p => new Point((int)Math.Round(p.X), (int)Math.Round(p.Y))).ToArray())
            }).ToArray();
            _current = -1;
            return _results;
        }

        /// <summary>Older reading style: each call moves to the next result.</summary>
        public bool Read()
        {
            if (_results == null) ReadBarCodes();
            return ++_current < _results.Length;
        }

        private BarCodeResult Current => _results != null && _current >= 0 && _current < _results.Length
            ? _results[_current]
            : throw new InvalidOperationException("No current barcode: call Read() first.");

        public SingleDecodeType GetCodeType() => Current.CodeType;
        public string GetCodeText() => Current.CodeText;
        public double GetRecognitionQuality() => Current.ReadingQuality;
        public BarCodeRegionParameters GetRegion() => Current.Region;

        public void Dispose()
        {
        }
    }
}
