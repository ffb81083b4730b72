/*
 * Event data carrying the path of a selected file.
 */
namespace LdtClasses
{
    using System;

    public class LdtEventArgsFileSelected : System.EventArgs
    {
        #region Fields

        public string strFilePath;

        #endregion
    }
}
