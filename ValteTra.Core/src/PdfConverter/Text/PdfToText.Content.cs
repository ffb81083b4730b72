using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace ValteTra.Core.PdfConverter.Text
{
    public partial class PdfToText
    {
        /// <summary>
        /// Extract all text content from a PDF
        /// </summary>
        /// <param name="filename">PDF file</param>
        /// <returns>the text of every page in reading order, pages separated by a form feed</returns>
        public string GetTextContent(string filename)
        {
            using (PdfDocument document = PdfDocument.Open(filename))
            {
                var text = new System.Text.StringBuilder();
                foreach (Page page in document.GetPages())
                {
                    if (text.Length > 0)
                        text.Append('\f');
                    text.Append(ContentOrderTextExtractor.GetText(page));
                }
                return text.ToString();
            }
        }
    }
}
