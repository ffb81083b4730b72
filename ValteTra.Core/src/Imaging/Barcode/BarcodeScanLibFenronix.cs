using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValteTra.Core.Imaging.Barcode.Pdf417;
using Vintasoft.Barcode;

namespace ValteTra.Core.Imaging.Barcode
{
    public class BarcodeScanLibFenronix
    {
        public static IEnumerable<IDlBarcodeInfo> ReadBarcodeData(Image image, BarcodeType barcodeTypes,
            int scanInterval)
        {
            if (!barcodeTypes.HasFlag(BarcodeType.PDF417) && !barcodeTypes.HasFlag(BarcodeType.PDF417Compact)
                                                          && !barcodeTypes.HasFlag(BarcodeType.MicroPDF417))
            {
                return new List<IDlBarcodeInfo>();
            }

            var pdf417Decoder = new Pdf417Decoder();

            using (var bitmap = new Bitmap(image))
            {
                pdf417Decoder.Decode(bitmap);
            }

            var barcodeInfoInImage = pdf417Decoder.BarcodesInfo;
            if (barcodeInfoInImage == null) return new List<GenericBarcodeInfo>();

            return barcodeInfoInImage
                .Select(bcInfo => new GenericBarcodeInfo(pdf417Decoder, bcInfo, pdf417Decoder.Duration))
                .ToList();
        }
    }
}
