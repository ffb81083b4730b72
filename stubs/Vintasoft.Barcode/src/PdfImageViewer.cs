// Stand-in for the VintaSoft Barcode .NET SDK: the images embedded in a PDF's pages, read with
// PdfPig. Pages are 0-based; images are named "Im0", "Im1", ... in page order.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;

namespace Vintasoft.Barcode
{
    public class PdfImageViewer : IDisposable
    {
        private readonly PdfDocument _document;

        public PdfImageViewer(string filename)
        {
            _document = PdfDocument.Open(filename);
        }

        public int PageCount => _document.NumberOfPages;

        public string[] GetImageNames(int pageIndex)
        {
            return _document.GetPage(pageIndex + 1).GetImages().Select((x, i) => "Im" + i).ToArray();
        }

        public Image GetImage(int pageIndex, string imageName)
        {
            var index = int.Parse(imageName.Substring(2));
            var image = _document.GetPage(pageIndex + 1).GetImages().ElementAt(index);
            var bytes = image.TryGetPng(out var png) ? png : image.RawMemory.ToArray();
            return new Bitmap(new MemoryStream(bytes));
        }

        public void Dispose()
        {
            _document.Dispose();
        }
    }
}
