using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Aspose.Pdf;
using Aspose.Pdf.Devices;

namespace ValteTra.Core.Imaging
{
    public class PdfToImageConverter
    {
        public static IEnumerable<Image> Convert(string filename, int dpi)
        {
            List<Image> images = new List<Image>();

            Document pdf = new Document(filename);

            for (int pageCount = 1; pageCount <= pdf.Pages.Count; pageCount++)
            {
#pragma warning disable CA2000 // Objekte verwerfen, bevor Bereich verloren geht
                using (MemoryStream memStream = new MemoryStream())
#pragma warning restore CA2000 // Objekte verwerfen, bevor Bereich verloren geht
                {
                    Resolution reso = new Resolution(dpi);

                    JpegDevice jpegDevice = new JpegDevice(reso, 100);

                    jpegDevice.Process(pdf.Pages[pageCount], memStream);

                    using (var page = new Bitmap(memStream)) images.Add(new Bitmap(page));

                    memStream.Close();
                }
            }

            return images;
        }
    }
}
