// Stand-in for pdftoxml.exe (PDF to XML converter): writes the PDF's words, read with PdfPig, as
// DOCUMENT/PAGE/TEXT (one line)/TOKEN (one word) XML in the system's default encoding. Images are
// never written, so the options (-noImage, -noImageInline, ...) are accepted and ignored.
// Usage: pdftoxml [-option ...] <pdf> <out.xml>
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Text;
using System.Xml;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;

namespace PdfToXml
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            BesideExe.LoadLibrariesFromHere();
            return Run(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Run(string[] args)
        {
            var files = args.Where(a => !a.StartsWith("-")).ToArray();
            if (files.Length != 2)
            {
                Console.Error.WriteLine("usage: pdftoxml [-option ...] <pdf> <out.xml>");
                return 2;
            }

            // Built in memory first, so a failure leaves no output file behind.
            var output = new MemoryStream();
            try
            {
                using (var document = PdfDocument.Open(files[0]))
                using (var xml = XmlWriter.Create(output, new XmlWriterSettings { Encoding = Encoding.Default, Indent = true }))
                {
                    xml.WriteStartElement("DOCUMENT");
                    foreach (var page in document.GetPages())
                        WritePage(xml, page);
                    xml.WriteEndElement();
                }
                File.WriteAllBytes(files[1], output.ToArray());
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("pdftoxml: " + files[0] + ": " + e.Message);
                return 1;
            }
        }

        private static void WritePage(XmlWriter xml, Page page)
        {
            xml.WriteStartElement("PAGE");
            Attrs(xml, ("number", page.Number), ("width", page.Width), ("height", page.Height));
            // Lines: words sorted top to bottom by baseline; a word whose baseline lies within half
            // its height of the current line's joins that line.
            var words = page.GetWords().OrderByDescending(Baseline).ToList();
            for (int start = 0; start < words.Count;)
            {
                double baseline = Baseline(words[start]);
                int end = start;
                while (end < words.Count && baseline - Baseline(words[end]) <= words[end].BoundingBox.Height / 2) end++;
                var line = words.GetRange(start, end - start).OrderBy(w => w.BoundingBox.Left).ToList();
                xml.WriteStartElement("TEXT");
                Box(xml, line.Select(w => w.BoundingBox).Aggregate((a, b) => new PdfRectangle(
                    Math.Min(a.Left, b.Left), Math.Min(a.Bottom, b.Bottom), Math.Max(a.Right, b.Right), Math.Max(a.Top, b.Top))));
                foreach (var word in line)
                {
                    xml.WriteStartElement("TOKEN");
                    Box(xml, word.BoundingBox);
                    xml.WriteAttributeString("font-name", word.FontName ?? "");
                    Attrs(xml, ("font-size", word.Letters.Count > 0 ? word.Letters[0].PointSize : 0));
                    xml.WriteString(new string(word.Text.Where(c => !char.IsControl(c)).ToArray()));
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                start = end;
            }
            xml.WriteEndElement();
        }

        private static double Baseline(Word word) => word.Letters.Count > 0 ? word.Letters[0].StartBaseLine.Y : word.BoundingBox.Bottom;

        private static void Box(XmlWriter xml, PdfRectangle box) =>
            Attrs(xml, ("x", box.Left), ("y", box.Bottom), ("width", box.Width), ("height", box.Height));

        private static void Attrs(XmlWriter xml, params (string Name, double Value)[] attributes)
        {
            foreach (var a in attributes)
                xml.WriteAttributeString(a.Name, a.Value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
