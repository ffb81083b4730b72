// Stand-in for the VintaSoft Barcode .NET SDK: the barcode type flags. Values are the ones the
// code casts from long literals and pairs with decode types in BarcodeScanLibAspose; names are
// taken from that pairing. Names are what stored settings hold (BARCODE_TYPES, ';'-separated,
// parsed with Enum.Parse, ignoring case) and what result files show (ToString()).
using System;

namespace Vintasoft.Barcode
{
    [Flags]
    public enum BarcodeType : long
    {
        None = 0,
        Codabar = 1L << 0,
        Code11 = 1L << 1,
        Code128 = 1L << 2,
        Standard2of5 = 1L << 3,
        Interleaved2of5 = 1L << 4,
        Code39 = 1L << 5,
        Code93 = 1L << 6,
        DataBarStacked = 1L << 7,
        DataBarExpandedStacked = 1L << 8,
        UPCE = 1L << 9,
        Postnet = 1L << 12,
        Planet = 1L << 13,
        RM4SCC = 1L << 14,
        AustraliaPost = 1L << 15,
        PatchCode = 1L << 16,
        PDF417 = 1L << 17,
        PDF417Compact = 1L << 18,
        EAN13 = 1L << 19,
        EAN8 = 1L << 20,
        UPCA = 1L << 21,
        Plus2 = 1L << 22,
        Plus5 = 1L << 23,
        UPCEPlus2 = UPCE | Plus2,
        EAN13Plus2 = EAN13 | Plus2,
        EAN8Plus2 = EAN8 | Plus2,
        UPCAPlus2 = UPCA | Plus2,
        UPCEPlus5 = UPCE | Plus5,
        EAN13Plus5 = EAN13 | Plus5,
        EAN8Plus5 = EAN8 | Plus5,
        UPCAPlus5 = UPCA | Plus5,
        DataMatrix = 1L << 24,
        QR = 1L << 25,
        DataBar = 1L << 28,
        DataBarLimited = 1L << 29,
        DataBarExpanded = 1L << 30,
        Aztec = 1L << 31,
        Pharmacode = 1L << 32,
        MSI = 1L << 33,
        MicroQR = 1L << 35,
        MaxiCode = 1L << 36,
        DutchKIX = 1L << 37,
        MicroPDF417 = 1L << 38,
        Code32 = 1L << 39,
        Mailmark4StateC = 1L << 40,
        Mailmark4StateL = 1L << 41,
        IATA2of5 = 1L << 42,
        Matrix2of5 = 1L << 43,
        Code16K = 1L << 44
    }

    /// <summary>1 for linear (1D) barcodes, 2 for two-dimensional ones.</summary>
    public enum BarcodeInfoClass
    {
        Linear = 1,
        TwoDimensional = 2
    }

    [Flags]
    public enum ScanDirection
    {
        None = 0,
        Left2Right = 1,
        Right2Left = 2,
        Top2Bottom = 4,
        Bottom2Top = 8
    }

    public enum ThresholdMode
    {
        Automatic
    }
}
