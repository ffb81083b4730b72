using System;

namespace ValteTra.Core.Imaging.Barcode
{
    public partial class GenericBarcodeInfo
    {
        /// <summary>
        /// Orders barcodes as they are read on the page: top to bottom, then left to right, then
        /// by value. Any IDlBarcodeInfo (also a wrapping BarcodeInfoExtended) can be compared;
        /// null sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            if (!(obj is IDlBarcodeInfo other))
                throw new ArgumentException("Object is not an IDlBarcodeInfo", nameof(obj));

            int result = Rectangle.Top.CompareTo(other.Rectangle.Top);
            if (result == 0)
                result = Rectangle.Left.CompareTo(other.Rectangle.Left);
            if (result == 0)
                result = string.CompareOrdinal(Value, other.Value);
            return result;
        }
    }
}
