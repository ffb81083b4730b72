/*
 * Wraps an existing barcode result so that its text can be read with GLI markers decoded, while
 * every other member except DurationInMilliseconds reads from, and writes to, the wrapped item.
 * The text is fixed once in the constructor. It is decoded when the caller asks for it, or for any
 * PDF417, MicroPDF417, QR or MicroQR symbol. Otherwise the wrapped item's text is kept as it is.
 */
using System;
using System.Drawing;
using Vintasoft.Barcode;

namespace ValteTra.Core.Imaging.Barcode
{
    public class BarcodeInfoExtended : IDlBarcodeInfo, IComparable
    {
        #region Fields
        private readonly IDlBarcodeInfo _baseItem;
        private readonly string _gliValue;

        #endregion

        #region Ctor

        public BarcodeInfoExtended(IDlBarcodeInfo baseItem, long durationInMilliseconds, bool decode = false)
        {
            DurationInMilliseconds = durationInMilliseconds;
            _baseItem = baseItem;

            // Computed only here, so a later change to the wrapped item's Value is not reflected
            // in the wrapper.
            _gliValue = decode || baseItem.BarcodeType == BarcodeType.PDF417
                               || baseItem.BarcodeType == BarcodeType.PDF417Compact
                               || baseItem.BarcodeType == BarcodeType.MicroPDF417
                               || baseItem.BarcodeType == BarcodeType.QR
                               || baseItem.BarcodeType == BarcodeType.MicroQR
                               ? BarcodeScanLib.DecodeGli(_baseItem.Value)
                               : _baseItem.Value;
        }

        #endregion

        #region IDlBarcodeInfo
        public double ReadingQuality => _baseItem.ReadingQuality;
        public BarcodeType BarcodeType => _baseItem.BarcodeType;
        public BarcodeInfoClass BarcodeInfoClass => _baseItem.BarcodeInfoClass;
        /// <summary>
        /// Implemented explicitly, so the decoded text is reachable only through an IDlBarcodeInfo
        /// reference, not through a variable typed as this class.
        /// </summary>
        string IDlBarcodeInfo.Value => _gliValue;
        public bool ShowNonDataFlagsInValue { get => _baseItem.ShowNonDataFlagsInValue; set => _baseItem.ShowNonDataFlagsInValue = value; }
        public BarcodeInfo.ValueItemBase[] ValueItems => _baseItem.ValueItems;
        public Rectangle Rectangle => _baseItem.Rectangle;
        public ScanDirection Direction => _baseItem.Direction;
        public double Confidence { get => _baseItem.Confidence; set => _baseItem.Confidence = value; }
        public int Threshold => _baseItem.Threshold;
        public GenericBarcodeInfo[] SymbolComponents => _baseItem.SymbolComponents;
        public BarcodeScanEngine Engine => _baseItem.Engine;
        /// <summary>
        /// Kept on the wrapper itself, unlike the other members, so setting it never touches the
        /// wrapped item's duration.
        /// </summary>
        public long DurationInMilliseconds { get; set; }

        #endregion

        public int CompareTo(object obj)
        {
            // Ordering is left entirely to the wrapped item; the decoded text plays no part in it.
            return _baseItem.CompareTo(obj);
        }
    }
}
