/*
 * Extracts PDF text by running the bundled pdftoxml.exe with image output turned off and waiting
 * for it to finish. It then reads the XML that the tool writes to a fixed file in the tmp folder
 * under the startup path and deletes that file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using ValteTra.Core.Logging;

namespace ValteTra.Core.PdfConverter.Xml
{
    public partial class PdfToXml : IPdfConverter
    {
        public string PdfOutFileFullpath
        {
            // Every call writes to and reads from this same path.
            get { return Common.StartupPathFromRegistry.StartupPath + "\\tmp\\pdf.out.xml"; }
        }
        /// <summary>
        /// Extract all text content from a PDF
        /// </summary>
        /// <param name="filename">PDF file</param>
        /// <returns>XML formated text</returns>
        public string GetTextContent(string filename)
        {
            Process process = new Process();
            process.StartInfo.Arguments = "-noImage -noImageInline " + "\"" + filename + "\" " + "\"" + PdfOutFileFullpath + "\"";
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = Common.StartupPathFromRegistry.StartupPath + "\\pdfconverter\\pdftoxml.exe";
            process.StartInfo.UseShellExecute = false;
            process.Start();
            process.WaitForExit();

            string xmlContent;
            using (StreamReader sr = new StreamReader(PdfOutFileFullpath, Encoding.Default))
            {
                xmlContent = sr.ReadToEnd();
            }

            //clear up
            try
            {
                // A failed delete is only printed to the console, and the text is still returned.
                File.Delete(PdfOutFileFullpath);
            }
            catch (Exception doe)
            {
                Console.WriteLine(doe.StackTrace);
            }

            return xmlContent;
        }
    }
}
