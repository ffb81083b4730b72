/*
 * Holds named code constants and reads values from LDT text, where each line carries a
 * four-character field identifier starting at character position 3. GetField returns the first
 * matching value, and GetFieldList returns every matching value, trimmed and in file order.
 */
using System;
using System.Collections.Generic;

namespace ValteTra.Core.FileTypes
{
    public static class LdtLib
    {
        public static class Context
        {
            public const string Patient = "Obj_0045";
            public const string EinsenderIdentifikation = "Obj_0022";
            public const string Person = "Obj_0047";
        }

        public static class Field
        {
            public const string Satzart = "8000";
            public const string AuftragsnummerDesLabors = "8311";
            public const string Arztname = "0211";
            public const string LebenslangeArztnummer = "0212";
        }

        public static class BerichtsTyp
        {
            public const string Labor = "8201";
            public const string Laborgemeinschaft = "8202";
            public const string Mikrobiologie = "8203";
            public const string SonstigeEinsenderpraxen = "8204";
            public const string LdtV3Befund = "8205";
        }

        /// <summary>
        /// Lines are split on "\n" only, so a '\r' from "\r\n" stays at the end of the returned
        /// value. The value is the text between the first and second occurrences of the field
        /// number in the line: "0158311ABC123" gives "ABC123", and "0198311AB8311CD" gives "AB".
        /// Returns an empty string when no line matches.
        /// </summary>
        public static string GetField(string fieldIndexNumber, string filecontent)
        {
            foreach (var line in filecontent.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim() == "")
                    continue;
                // Every non-blank line must be at least seven characters long, or Substring throws
                // ArgumentOutOfRangeException.
                if (line.Substring(3, 4).Trim() == fieldIndexNumber.Trim())
                {
                    var item = line.Split(new string[] { fieldIndexNumber }, StringSplitOptions.RemoveEmptyEntries);
                    if (item.Length > 1)
                    {
                        return item[1];
                    }
                }
            }
            return string.Empty;

        }

        /// <summary>
        /// Matches lines exactly as GetField does, but collects every value and returns an empty
        /// array when none match.
        /// </summary>
        public static string[] GetFieldList(string fieldIndexNumber, string filecontent)
        {
            var result = new List<string>();

            foreach (var line in filecontent.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim() == "")
                    continue;

                if (line.Substring(3, 4).Trim() == fieldIndexNumber.Trim())
                {
                    var item = line.Split(new string[] { fieldIndexNumber }, StringSplitOptions.RemoveEmptyEntries);
                    if (item.Length > 1)
                    {
                        result.Add(item[1].Trim());
                    }
                }
            }
            return result.ToArray();
        }

    }
}
