using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using ZXing;
using ZXingReader = ZXing.BarcodeReader;

namespace ValteTra.Core.Imaging.Barcode.Pdf417
{
    /// <summary>
    /// Finds and decodes the PDF417 symbols of an image (decoding handed on to ZXing.Net).
    /// </summary>
    public class Pdf417Decoder
    {
        public BarcodeInfo[] BarcodesInfo { get; private set; }

        public BarcodeArea BarcodeArea { get; private set; } = new BarcodeArea();

        public int ImageWidth { get; private set; }

        public int ImageHeight { get; private set; }

        /// <summary>Milliseconds the last Decode took.</summary>
        public long Duration { get; private set; }

        /// <summary>Decodes every PDF417 symbol; returns their count (BarcodesInfo stays null when none).</summary>
        public int Decode(Bitmap image)
        {
            var sw = Stopwatch.StartNew();
            ImageWidth = image.Width;
            ImageHeight = image.Height;
            BarcodesInfo = null;

            var reader = new ZXingReader { AutoRotate = true };
            reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.PDF_417 };
            reader.Options.TryHarder = true;
            var results = reader.DecodeMultiple(image);

            if (results != null && results.Length > 0)
            {
                BarcodesInfo = results.Select(ToBarcodeInfo).ToArray();
                var points = results[0].ResultPoints;
                if (points != null && points.Length > 0)
                {
                    BarcodeArea = new BarcodeArea
                    {
                        LeftCenterX = (int)points.Min(p => p.X),
                        LeftCenterY = (int)points.Average(p => p.Y)
                    };
                }
            }

            Duration = sw.ElapsedMilliseconds;
            return BarcodesInfo?.Length ?? 0;
        }

        /// <summary>The data of the symbol at index as text (ISO-8859-1, as PDF417 byte mode defines it).</summary>
        public string BinaryDataToString(int index)
        {
            if (BarcodesInfo == null || index < 0 || index >= BarcodesInfo.Length) return "";
            var data = BarcodesInfo[index].BarcodeData;
            return Encoding.GetEncoding("ISO-8859-1").GetString(data);
        }

        private static BarcodeInfo ToBarcodeInfo(Result result)
        {
            return new BarcodeInfo
            {
                BarcodeData = Encoding.GetEncoding("ISO-8859-1").GetBytes(result.Text ?? ""),
                CharacterSet = "ISO-8859-1"
            };
        }
    }

    /// <summary>Where the found symbol lies in the image.</summary>
    public class BarcodeArea
    {
        public int LeftCenterX { get; internal set; }
        public int LeftCenterY { get; internal set; }
    }
}
