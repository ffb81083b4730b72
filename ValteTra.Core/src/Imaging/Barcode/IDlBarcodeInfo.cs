/*
 * Describes one barcode recognition result, whichever engine produced it, reusing VintaSoft types
 * for symbology, info class, value items and scan direction. Results implement IComparable, so a
 * list of them can be sorted by a rule each implementation defines.
 */
using Vintasoft.Barcode;

namespace ValteTra.Core.Imaging.Barcode
{
    /// <summary>
    /// Identifies the recognition library behind a result; Unknown is zero, so it is the default
    /// value.
    /// </summary>
    public enum BarcodeScanEngine
    {
        Unknown,
        VintaSoft,
        Aspose,
        Fenronix
    }

    public interface IDlBarcodeInfo : System.IComparable
    {
        /// <summary>Получить эффективность чтения штрих кода</summary>
        double ReadingQuality { get; }

        BarcodeType BarcodeType { get; }

        BarcodeInfoClass BarcodeInfoClass { get; }

        string Value { get; }

        bool ShowNonDataFlagsInValue { get; set; }

        BarcodeInfo.ValueItemBase[] ValueItems { get; }

        System.Drawing.Rectangle Rectangle { get; }

        ScanDirection Direction { get; }

        double Confidence { get; set; }

        int Threshold { get; }

        GenericBarcodeInfo[] SymbolComponents { get; }
        
        BarcodeScanEngine Engine { get; }

        /// <summary>How long did the scan of the barcode take (ms)</summary>
        long DurationInMilliseconds { get; }
    }
}
