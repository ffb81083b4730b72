/*
 * Chooses the output of a PDF conversion: XML or plain text.
 */
namespace ValteTra.Core.PdfConverter
{
    public enum EnumPdfConverter
    {
        PdfToXml,
        PdfToText
    }
}
