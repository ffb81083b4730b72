// Stand-in for the VintaSoft Barcode .NET SDK: a recognised barcode as the callers read it.
using System.Drawing;

namespace Vintasoft.Barcode
{
    public interface IBarcodeInfo
    {
        BarcodeType BarcodeType { get; }
        BarcodeInfoClass BarcodeInfoClass { get; }
        double Confidence { get; }
        double ReadingQuality { get; }
        ScanDirection Direction { get; }
        bool ShowNonDataFlagsInValue { get; set; }
        int Threshold { get; }
        string Value { get; }
        BarcodeInfo.ValueItemBase[] ValueItems { get; }
        RegionOfBarcode Region { get; }
        IBarcodeInfo[] SymbolComponents { get; }
    }

    public class RegionOfBarcode
    {
        internal RegionOfBarcode(Point[] points)
        {
            if (points == null || points.Length == 0) return;
            int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
            foreach (var p in points)
            {
                if (p.X < left) left = p.X;
                if (p.Y < top) top = p.Y;
                if (p.X > right) right = p.X;
                if (p.Y > bottom) bottom = p.Y;
            }
            Rectangle = Rectangle.FromLTRB(left, top, right, bottom);
        }

        public Rectangle Rectangle { get; }
    }

    public class BarcodeInfo : IBarcodeInfo
    {
        public abstract class ValueItemBase
        {
            public abstract override string ToString();
        }

        public class TextValueItem : ValueItemBase
        {
            private readonly string _value;

            public TextValueItem(string value)
            {
                _value = value;
            }

            public override string ToString() => _value;
        }

        public BarcodeType BarcodeType { get; set; }
        public BarcodeInfoClass BarcodeInfoClass { get; set; }
        public double Confidence { get; set; }
        public double ReadingQuality { get; set; }
        public ScanDirection Direction { get; set; }
        public bool ShowNonDataFlagsInValue { get; set; }
        public int Threshold { get; set; }
        public string Value { get; set; }
        public ValueItemBase[] ValueItems { get; set; }
        public RegionOfBarcode Region { get; set; }
        public IBarcodeInfo[] SymbolComponents { get; set; } = new IBarcodeInfo[0];

        public override string ToString() => $"{BarcodeType}: {Value}";
    }
}
