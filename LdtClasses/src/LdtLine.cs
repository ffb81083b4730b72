/*
 * Splits one raw LDT line into its parts and keeps both the original line and its owning record.
 */
namespace LdtClasses
{
    using System;

    public class LdtLine
    {
        #region Constructors and Destructors

        public LdtLine(LdtRecord record, string strLine)
        {
            Record = record;
            Line = strLine;
            // The layout is three length digits, a four-character field code, then the content:
            // "01380008220" gives Length 13, Type "8000" and Content "8220". Shorter lines or a
            // non-numeric prefix throw here.
            Length = int.Parse(Line.Substring(0, 3));
            Type = Line.Substring(3, 4);
            Content = Line.Substring(7);
        }

        #endregion

        #region Public Properties

        [System.ComponentModel.Browsable(false)]
        public LdtRecord Record
        {
            get;
        }

        [System.ComponentModel.Browsable(false)]
        public string Line
        {
            get; set;
        }

        [System.ComponentModel.DisplayName("Länge")]
        public int Length
        {
            get;
            set;
        }

        [System.ComponentModel.DisplayName("FK")]
        public string Type
        {
            get;
            set;
        }

        [System.ComponentModel.DisplayName("Inhalt")]
        public string Content
        {
            get; set;
        }

        #endregion
    }
}
