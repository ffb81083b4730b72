// Stand-in for Aspose.PDF for .NET: devices that render pages to images, through Docnet.Core
// (PDFium). The page is drawn on white at the given resolution.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;

namespace Aspose.Pdf.Devices
{
    public class Resolution
    {
        public Resolution(int value)
        {
            X = value;
            Y = value;
        }

        internal int X { get; }
        internal int Y { get; }
    }

    public enum CompressionType
    {
        None
    }

    public enum ColorDepth
    {
        Default
    }

    public enum ShapeType
    {
        None
    }

    /// <summary>The settings the callers give: no compression, default depth and shape.</summary>
    public class TiffSettings
    {
        public CompressionType Compression { get; set; } = CompressionType.None;
        public ColorDepth Depth { get; set; } = ColorDepth.Default;
        public ShapeType Shape { get; set; } = ShapeType.None;
        public bool SkipBlankPages { get; set; }
    }

    public abstract class PageDevice
    {
        protected PageDevice(Resolution resolution)
        {
            Resolution = resolution ?? new Resolution(150);
        }

        internal Resolution Resolution { get; }
        public RenderingOptions RenderingOptions { get; set; } = new RenderingOptions();

        /// <summary>Renders one page (0-based index) of a document's PDF bytes.</summary>
        internal static Bitmap Render(byte[] pdf, int pageIndex, Resolution resolution)
        {
            var scaling = Math.Max(resolution.X, resolution.Y) / 72.0;
            using (var reader = DocLib.Instance.GetDocReader(pdf, new PageDimensions(scaling)))
            using (var page = reader.GetPageReader(pageIndex))
            {
                var width = page.GetPageWidth();
                var height = page.GetPageHeight();
                // Page content only: drawing annotations makes Docnet 2.6.0 set up PDFium's form environment with
                // a marshalled copy of its settings that is gone when PDFium releases it, which crashes under Mono.
                var bgra = page.GetImage();
                using (var raw = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    var data = raw.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (var y = 0; y < height; y++)
                        Marshal.Copy(bgra, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
                    raw.UnlockBits(data);

                    var result = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                    result.SetResolution(resolution.X, resolution.Y);
                    using (var g = Graphics.FromImage(result))
                    {
                        g.Clear(Color.White);
                        g.DrawImageUnscaled(raw, 0, 0);
                    }
                    return result;
                }
            }
        }

        internal static ImageCodecInfo Codec(ImageFormat format)
        {
            return ImageCodecInfo.GetImageEncoders().First(x => x.FormatID == format.Guid);
        }
    }

    public class JpegDevice : PageDevice
    {
        public JpegDevice(Resolution resolution, int quality) : base(resolution)
        {
            Quality = quality;
        }

        internal int Quality { get; }

        public void Process(Page page, Stream output)
        {
            using (var bitmap = Render(page.Document.ToBytes(), page.Index, Resolution))
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Quality);
                bitmap.Save(output, Codec(ImageFormat.Jpeg), parameters);
            }
        }
    }

    public class TiffDevice : PageDevice
    {
        public TiffDevice(Resolution resolution, TiffSettings settings) : base(resolution)
        {
            Settings = settings ?? new TiffSettings();
        }

        internal TiffSettings Settings { get; }

        /// <summary>Renders the pages fromPage..toPage (1-based) into one TIFF.</summary>
        public void Process(Document document, int fromPage, int toPage, Stream output)
        {
            var pdf = document.ToBytes();
            var pages = Enumerable.Range(fromPage - 1, toPage - fromPage + 1)
                .Select(i => Render(pdf, i, Resolution)).ToList();
            try
            {
                if (pages.Count == 1)
                {
                    pages[0].Save(output, ImageFormat.Tiff);
                    return;
                }
                var codec = Codec(ImageFormat.Tiff);
                using (var parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                    pages[0].Save(output, codec, parameters);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                    foreach (var page in pages.Skip(1)) pages[0].SaveAdd(page, parameters);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                    pages[0].SaveAdd(parameters);
                }
            }
            finally
            {
                foreach (var page in pages) page.Dispose();
            }
        }
    }
}
