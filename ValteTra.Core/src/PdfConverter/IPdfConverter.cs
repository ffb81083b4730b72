/*
 * Reads a PDF file by name, returning its text and its keyword name-value pairs.
 */
using System.Collections.Generic;

namespace ValteTra.Core.PdfConverter
{
    interface IPdfConverter
    {
        string GetTextContent(string filename);

        IEnumerable<KeyValuePair<string, string>> GetKeywords(string filename);
    }
}
