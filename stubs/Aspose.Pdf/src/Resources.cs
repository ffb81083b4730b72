// Stand-in for Aspose.PDF for .NET: the images embedded in a page, read with PdfPig. Images are
// 1-based.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Content;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace Aspose.Pdf
{
    public class Resources
    {
        private readonly Page _page;

        internal Resources(Page page)
        {
            _page = page;
        }

        public XImageCollection Images
        {
            get
            {
                using (var document = PigDocument.Open(_page.Document.ToBytes()))
                {
                    var images = document.GetPage(_page.Number).GetImages().Select(x => new XImage(ImageBytes(x))).ToArray();
                    return new XImageCollection(images);
                }
            }
        }

        private static byte[] ImageBytes(IPdfImage image)
        {
            return image.TryGetPng(out var png) ? png : image.RawMemory.ToArray();
        }
    }

    public class XImageCollection
    {
        private readonly XImage[] _images;

        internal XImageCollection(XImage[] images)
        {
            _images = images;
        }

        public int Count => _images.Length;

        public XImage this[int number] => _images[number - 1];
    }

    public class XImage
    {
        private readonly byte[] _bytes;

        internal XImage(byte[] bytes)
        {
            _bytes = bytes;
        }

        public void Save(Stream stream, ImageFormat format)
        {
            using (var image = Image.FromStream(new MemoryStream(_bytes)))
            {
                image.Save(stream, format);
            }
        }
    }
}
