/*
 * Reads metadata from a PDF by scanning its lines as text for seven document-info keys, and
 * returns the matches as name and value pairs in the order they are found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace ValteTra.Core.PdfConverter.Text
{
    public partial class PdfToText : IPdfConverter
    {
        public IEnumerable<KeyValuePair<string, string>> GetKeywords(string filename)
        {
            List<KeyValuePair<string, string>> meta = new List<KeyValuePair<string, string>>();

            Dictionary<string, string> keys = new Dictionary<string, string>();
            keys.Add("/Creator", "Creator");
            keys.Add("/Title", "Title");
            keys.Add("/Subject", "Subject");
            keys.Add("/CreationDate", "CreationDate");
            keys.Add("/ModDate", "ModDate");
            keys.Add("/Producer", "Producer");
            keys.Add("/Keywords", "Keywords");

            // Every matching line adds a pair, so a key that appears several times is returned
            // several times.
            string[] lines = File.ReadAllLines(filename);
            foreach (string line in lines)
            {
                foreach (string key in keys.Keys)
                {
                    if (line.Trim().StartsWith(key))
                    {
                        // The value is the line with the key text and every '<' and '>' removed,
                        // then trimmed, so '/Title (Report)' yields '(Report)', while hex strings
                        // lose their angle brackets.
                        string value = line.Replace(key, "").Replace("<", "").Replace(">", "").Trim();

                        // A hex string starting with FEFF is read as UTF-16 text: each group of
                        // four hex digits becomes one character, decoding stops at the first group
                        // that is not hex, and digits left over after the last full group are
                        // dropped.
                        if (value.Length > 4 && value.Substring(0, 4).ToUpperInvariant() == "FEFF")
                        {
                            string convert = "";
                            for (int i = 0; i + 4 <= value.Length; i += 4)
                            {
                                string s = value.Substring(i, 4);

                                uint code;
                                if (!uint.TryParse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                                    break;
                                convert += Convert.ToChar(code);
                            }
                            value = convert;
                        }
                        KeyValuePair<string, string> item = new KeyValuePair<string, string>(keys[key], value);
                        meta.Add(item);
                    }
                }
            }

            return meta;
        }
    }
}
