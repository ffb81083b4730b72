using System.Collections.Generic;

namespace ValteTra.Core.PdfConverter.Xml
{
    public partial class PdfToXml
    {
        /// <summary>
        /// The info keys (/Title, /Creator, ...) do not depend on the output format, so they are
        /// read by the same raw scan as for the text converter.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetKeywords(string filename)
        {
            return new Text.PdfToText().GetKeywords(filename);
        }
    }
}
