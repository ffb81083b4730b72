/*
 * Holds two x coordinates and one y coordinate of a PDF417 border symbol, set by the constructor.
 */
namespace ValteTra.Core.Imaging.Barcode.Pdf417
{
    internal class BorderSymbol
    {
        internal int X1;
        internal int Y1;
        internal int X2;
        internal BorderSymbol(int x1, int y1, int x2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
        }
    }
}
