/*
 * Pairs an image with the barcodes found in it and disposes the image with the result. GetBarcodes
 * flattens many results into one list, wrapping each barcode in BarcodeInfoExtended with its own
 * duration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Vintasoft.Barcode;

namespace ValteTra.Core.Imaging.Barcode
{
    public class BarcodeScanResult : IDisposable
    {
        public IEnumerable<IDlBarcodeInfo> Barcodes { get; set; }
        public Image Image { get; set; }

        public static IEnumerable<IDlBarcodeInfo> GetBarcodes(IEnumerable<BarcodeScanResult> result)
        {
            List<IDlBarcodeInfo> barcodes = new List<IDlBarcodeInfo>();
            foreach (var scanResult in result)
            {
                // No decode flag is passed, so GLI decoding applies only to the PDF417 and QR
                // families.
                barcodes.AddRange(
                    scanResult.Barcodes.Select(x => new BarcodeInfoExtended(x, x.DurationInMilliseconds)));
            }

            return barcodes;
        }

        public void Dispose()
        {
            // Only the image is released; the barcode objects are left untouched.
            Image?.Dispose();
        }
    }
}
