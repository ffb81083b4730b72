/*
 * Holds one recognized barcode as a flat IDlBarcodeInfo record. Each constructor fills every
 * property from a single source. The sources are a PDF417 decoder result (tagged Fenronix), an
 * Aspose result object, the current state of an Aspose reader, or another IBarcodeInfo copied
 * member by member (tagged VintaSoft). The three non-VintaSoft constructors fix Direction to None
 * and Threshold to 50, give no symbol components, and expose the text as one text value item. In
 * those constructors ReadingQuality is Confidence scaled by 0.01.
 */
using Aspose.BarCode.BarCodeRecognition;
using System;
using System.Drawing;
using System.Linq;
using Vintasoft.Barcode;

namespace ValteTra.Core.Imaging.Barcode
{
    public partial class GenericBarcodeInfo : IDlBarcodeInfo, IComparable
    {
        #region Ctor

        /// <summary>
        /// PDF417 results get fixed values: Confidence 100, so ReadingQuality 1.0. Non-data flags
        /// are shown only when GliUserDefined is positive.
        /// </summary>
        public GenericBarcodeInfo(Pdf417.Pdf417Decoder decoder, Pdf417.BarcodeInfo barcodeInfo, long durationInMilliseconds)
        {
            Engine = BarcodeScanEngine.Fenronix;
            BarcodeType = BarcodeType.PDF417;
            BarcodeInfoClass = BarcodeInfoClass.TwoDimensional;
            Confidence = 100;
            ReadingQuality = Confidence * 0.01;
            Direction = ScanDirection.None;
            ShowNonDataFlagsInValue = barcodeInfo.GliUserDefined > 0;
            Threshold = 50;
            Value = decoder.BinaryDataToString(0);
            ValueItems = new BarcodeInfo.ValueItemBase[] { new BarcodeInfo.TextValueItem(Value) };

            // The box runs from the symbol's left-center point to the image's bottom-right corner;
            // for a left center at (40, 120) in an 800x600 image it is X 40, Y 120, width 760,
            // height 480.
            Rectangle = new Rectangle(decoder.BarcodeArea.LeftCenterX, decoder.BarcodeArea.LeftCenterY,
                decoder.ImageWidth - decoder.BarcodeArea.LeftCenterX, decoder.ImageHeight - decoder.BarcodeArea.LeftCenterY);

            SymbolComponents = new GenericBarcodeInfo[0];
            DurationInMilliseconds = durationInMilliseconds;
        }

        public GenericBarcodeInfo(BarCodeReader reader, BarCodeResult result, long durationInMilliseconds)
        {
            Engine = BarcodeScanEngine.Aspose;
            // Found through the reverse table lookup, so an Aspose type without an entry gives
            // BarcodeType.None.
            BarcodeType = BarcodeScanLibAspose.FromSingleDecodeType(result.CodeType);
            // Linear for any type in Types1D, otherwise TwoDimensional.
            BarcodeInfoClass = DecodeType.Types1D.ContainsAny(result.CodeType) ? BarcodeInfoClass.Linear : BarcodeInfoClass.TwoDimensional;
            Confidence = result.ReadingQuality;
            // For example, an Aspose quality of 85 gives ReadingQuality 0.85.
            ReadingQuality = Confidence * 0.01;
            Direction = ScanDirection.None;
            // Non-data flags count as shown exactly when the reader does not strip FNC characters.
            ShowNonDataFlagsInValue = !reader.StripFNC;
            Threshold = 50;
            Value = result.CodeText;
            ValueItems = new BarcodeInfo.ValueItemBase[] { new BarcodeInfo.TextValueItem(Value) };

            Point[] pointsArray = result.Region.Points;
            // The box is the bounding rectangle of the region's corner points; (10,20), (50,18),
            // (52,60) and (8,62) give left 8, top 18, right 52 and bottom 62. An empty point list
            // makes Min throw InvalidOperationException.
            Rectangle = Rectangle.FromLTRB(pointsArray.Min(x => x.X), pointsArray.Min(x => x.Y), pointsArray.Max(x => x.X), pointsArray.Max(x => x.Y));

            SymbolComponents = new GenericBarcodeInfo[0];
            DurationInMilliseconds = durationInMilliseconds;
        }

        /// <summary>
        /// Same mapping as the result-based constructor, but every value comes from the reader's
        /// Get methods, that is, from its current result.
        /// </summary>
        public GenericBarcodeInfo(BarCodeReader reader, long durationInMilliseconds)
        {
            Engine = BarcodeScanEngine.Aspose;
            BarcodeType = BarcodeScanLibAspose.FromSingleDecodeType(reader.GetCodeType());
            BarcodeInfoClass = DecodeType.Types1D.ContainsAny(reader.GetCodeType()) ? BarcodeInfoClass.Linear : BarcodeInfoClass.TwoDimensional;
            Confidence = reader.GetRecognitionQuality();
            ReadingQuality = Confidence * 0.01;
            Direction = ScanDirection.None;
            ShowNonDataFlagsInValue = !reader.StripFNC;
            Threshold = 50;
            Value = reader.GetCodeText();
            ValueItems = new BarcodeInfo.ValueItemBase[] { new BarcodeInfo.TextValueItem(Value) };

            Point[] pointsArray = reader.GetRegion().Points;
            Rectangle = Rectangle.FromLTRB(pointsArray.Min(x => x.X), pointsArray.Min(x => x.Y), pointsArray.Max(x => x.X), pointsArray.Max(x => x.Y));

            SymbolComponents = new GenericBarcodeInfo[0];
            DurationInMilliseconds = durationInMilliseconds;
        }

        public GenericBarcodeInfo(IBarcodeInfo otherBarcodeInfo, long durationInMilliseconds)
        {
            Engine = BarcodeScanEngine.VintaSoft;
            BarcodeType = otherBarcodeInfo.BarcodeType;
            BarcodeInfoClass = otherBarcodeInfo.BarcodeInfoClass;
            Confidence = otherBarcodeInfo.Confidence;
            ReadingQuality = otherBarcodeInfo.ReadingQuality;
            Direction = otherBarcodeInfo.Direction;
            ShowNonDataFlagsInValue = otherBarcodeInfo.ShowNonDataFlagsInValue;
            Threshold = otherBarcodeInfo.Threshold;
            Value = otherBarcodeInfo.Value;
            ValueItems = otherBarcodeInfo.ValueItems;
            Rectangle = otherBarcodeInfo.Region.Rectangle;
            // Components are copied recursively and share this item's duration; if the source has
            // none, this stays null rather than becoming an empty array as in the other
            // constructors.
            SymbolComponents = otherBarcodeInfo.SymbolComponents?.Select(x => new GenericBarcodeInfo(x, durationInMilliseconds)).ToArray();
            DurationInMilliseconds = durationInMilliseconds;
        }

        #endregion

        #region Properties

        public double ReadingQuality { get; }
        public BarcodeType BarcodeType { get; }
        public BarcodeInfoClass BarcodeInfoClass { get; }
        public string Value { get; }
        public bool ShowNonDataFlagsInValue { get; set; }
        public BarcodeInfo.ValueItemBase[] ValueItems { get; }
        public Rectangle Rectangle { get; private set; }
        public ScanDirection Direction { get; }
        /// <summary>
        /// Setting Confidence later does not update ReadingQuality, which keeps the value set by
        /// the constructor.
        /// </summary>
        public double Confidence { get; set; }
        public int Threshold { get; }
        public GenericBarcodeInfo[] SymbolComponents { get; }
        public BarcodeScanEngine Engine { get; set; }
        public long DurationInMilliseconds { get; set; }

        #endregion



    }
}
