/*
 * Describes one field code: the code, an optional short label, a long name, and flags for
 * visibility and date-time content.
 */
namespace LdtClasses
{
    using System;

    public class LdtDictEntry
    {
        #region Constructors and Destructors

        /// <summary>
        /// Omitted flags default to false, so an entry is hidden and not date-time unless told
        /// otherwise; IsDateTime can be set only here.
        /// </summary>
        public LdtDictEntry(string strType, string strDisplayName, string strName, string strValue = null, bool bVisible = false, bool isDateTime = false)
        {
            Type = strType;
            DisplayName = strDisplayName;
            Name = strName;
            Visible = bVisible;
            IsDateTime = isDateTime;
        }

        #endregion

        #region Public Properties

        public string Type
        {
            get; set;
        }

        public string DisplayName
        {
            get; set;
        }

        public string Name
        {
            get; set;
        }

        public bool Visible
        {
            get; set;
        }

        public bool IsDateTime
        {
            get; 
        }

        #endregion
    }
}
