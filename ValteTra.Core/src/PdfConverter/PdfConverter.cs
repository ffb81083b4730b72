/*
 * Picks a PDF converter by type and forwards text or metadata extraction to it. PdfToXml and
 * PdfToText are the supported types, and any other value throws.
 */
using System;

namespace ValteTra.Core.PdfConverter
{
    public static class PdfConverter
    {
        private static IPdfConverter GetConverter(EnumPdfConverter converterType)
        {
            switch (converterType)
            {
                case EnumPdfConverter.PdfToXml:
                    return new Xml.PdfToXml();
                case EnumPdfConverter.PdfToText:
                    return new Text.PdfToText();
                default:
                    throw new Exception("Unknown PDF Converter");
            }
        }

        /// <summary>
        /// A new converter instance is created on every call, so calls share no converter state.
        /// </summary>
        public static string GetContent(EnumPdfConverter converterType, string filename)
        {
            IPdfConverter converer = GetConverter(converterType);
            return converer != null ? converer.GetTextContent(filename) : string.Empty;
        }

        public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> GetKeywords(EnumPdfConverter converterType, string filename)
        {
            IPdfConverter converer = GetConverter(converterType);
            return converer != null ? converer.GetKeywords(filename) : null;
        }
    }
}
