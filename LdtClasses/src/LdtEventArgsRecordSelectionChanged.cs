/*
 * Event data carrying the LdtRecord that became selected.
 */
namespace LdtClasses
{
    using System;

    public class LdtEventArgsRecordSelectionChanged : System.EventArgs
    {
        #region Fields

        public LdtRecord ldtRecord;

        #endregion
    }
}
