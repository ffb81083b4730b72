// Stand-in for Aspose.BarCode for .NET: decode types. Each type names the ZXing.Net format it is
// read with, where ZXing has one.
using System.Collections.Generic;
using System.Linq;
using ZXing;

namespace Aspose.BarCode.BarCodeRecognition
{
    public abstract class BaseDecodeType
    {
        public abstract bool ContainsAny(params BaseDecodeType[] types);
    }

    public sealed class SingleDecodeType : BaseDecodeType
    {
        internal SingleDecodeType(string name, bool is1D, BarcodeFormat? format)
        {
            TypeName = name;
            Is1D = is1D;
            Format = format;
        }

        internal string TypeName { get; }
        internal bool Is1D { get; }
        internal BarcodeFormat? Format { get; }

        public override bool ContainsAny(params BaseDecodeType[] types) => types.Any(t => t.ContainsAny(this));
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public override int GetHashCode() => TypeName.GetHashCode();
        public override string ToString() => TypeName;
    }

    public sealed class MultiDecodeType : BaseDecodeType
    {
        internal MultiDecodeType(params SingleDecodeType[] types)
        {
            Types = types;
        }

        internal SingleDecodeType[] Types { get; }

        public override bool ContainsAny(params BaseDecodeType[] types)
        {
            return types.Any(t => t is SingleDecodeType single ? Types.Contains(single) : t.ContainsAny(Types));
        }
    }

    public static class DecodeType
    {
        private static SingleDecodeType D1(string name, BarcodeFormat? format = null) => new SingleDecodeType(name, true, format);
        private static SingleDecodeType D2(string name, BarcodeFormat? format = null) => new SingleDecodeType(name, false, format);

        internal static readonly SingleDecodeType None = D1("None");
        public static readonly SingleDecodeType Codabar = D1("Codabar", BarcodeFormat.CODABAR);
        public static readonly SingleDecodeType Code11 = D1("Code11");
        public static readonly SingleDecodeType Code128 = D1("Code128", BarcodeFormat.CODE_128);
        public static readonly SingleDecodeType Standard2of5 = D1("Standard2of5");
        public static readonly SingleDecodeType Interleaved2of5 = D1("Interleaved2of5", BarcodeFormat.ITF);
        public static readonly SingleDecodeType Code39Standard = D1("Code39Standard", BarcodeFormat.CODE_39);
        public static readonly SingleDecodeType Code93Standard = D1("Code93Standard", BarcodeFormat.CODE_93);
        public static readonly SingleDecodeType DatabarStackedOmniDirectional = D1("DatabarStackedOmniDirectional");
        public static readonly SingleDecodeType DatabarExpandedStacked = D1("DatabarExpandedStacked");
        public static readonly SingleDecodeType UPCE = D1("UPCE", BarcodeFormat.UPC_E);
        public static readonly SingleDecodeType Postnet = D1("Postnet");
        public static readonly SingleDecodeType Planet = D1("Planet");
        public static readonly SingleDecodeType RM4SCC = D1("RM4SCC");
        public static readonly SingleDecodeType AustraliaPost = D1("AustraliaPost");
        public static readonly SingleDecodeType PatchCode = D1("PatchCode");
        public static readonly SingleDecodeType Pdf417 = D2("Pdf417", BarcodeFormat.PDF_417);
        public static readonly SingleDecodeType CompactPdf417 = D2("CompactPdf417");
        public static readonly SingleDecodeType MicroPdf417 = D2("MicroPdf417");
        public static readonly SingleDecodeType EAN13 = D1("EAN13", BarcodeFormat.EAN_13);
        public static readonly SingleDecodeType EAN8 = D1("EAN8", BarcodeFormat.EAN_8);
        public static readonly SingleDecodeType UPCA = D1("UPCA", BarcodeFormat.UPC_A);
        public static readonly SingleDecodeType DataMatrix = D2("DataMatrix", BarcodeFormat.DATA_MATRIX);
        public static readonly SingleDecodeType QR = D2("QR", BarcodeFormat.QR_CODE);
        public static readonly SingleDecodeType MicroQR = D2("MicroQR");
        public static readonly SingleDecodeType DatabarOmniDirectional = D1("DatabarOmniDirectional", BarcodeFormat.RSS_14);
        public static readonly SingleDecodeType DatabarLimited = D1("DatabarLimited");
        public static readonly SingleDecodeType DatabarExpanded = D1("DatabarExpanded", BarcodeFormat.RSS_EXPANDED);
        public static readonly SingleDecodeType Aztec = D2("Aztec", BarcodeFormat.AZTEC);
        public static readonly SingleDecodeType Pharmacode = D1("Pharmacode");
        public static readonly SingleDecodeType MSI = D1("MSI", BarcodeFormat.MSI);
        public static readonly SingleDecodeType MaxiCode = D2("MaxiCode", BarcodeFormat.MAXICODE);
        public static readonly SingleDecodeType DutchKIX = D1("DutchKIX");
        public static readonly SingleDecodeType Code32 = D1("Code32");
        public static readonly SingleDecodeType IATA2of5 = D1("IATA2of5");
        public static readonly SingleDecodeType Matrix2of5 = D1("Matrix2of5");
        public static readonly SingleDecodeType Code16K = D2("Code16K");

        internal static readonly SingleDecodeType[] All =
        {
            Codabar, Code11, Code128, Standard2of5, Interleaved2of5, Code39Standard, Code93Standard,
            DatabarStackedOmniDirectional, DatabarExpandedStacked, UPCE, Postnet, Planet, RM4SCC, AustraliaPost,
            PatchCode, Pdf417, CompactPdf417, MicroPdf417, EAN13, EAN8, UPCA, DataMatrix, QR, MicroQR,
            DatabarOmniDirectional, DatabarLimited, DatabarExpanded, Aztec, Pharmacode, MSI, MaxiCode, DutchKIX,
            Code32, IATA2of5, Matrix2of5, Code16K
        };

        public static readonly MultiDecodeType Types1D = new MultiDecodeType(All.Where(x => x.Is1D).ToArray());
        internal static readonly MultiDecodeType AllSupportedTypes = new MultiDecodeType(All);

        internal static SingleDecodeType FromFormat(BarcodeFormat format) => All.FirstOrDefault(x => x.Format == format) ?? None;

        internal static IEnumerable<SingleDecodeType> Expand(IEnumerable<BaseDecodeType> types)
        {
            foreach (var type in types)
            {
                if (type is SingleDecodeType single) yield return single;
                else if (type is MultiDecodeType multi) foreach (var t in multi.Types) yield return t;
            }
        }
    }
}
