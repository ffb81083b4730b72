/*
 * Event data carrying the LdtLine that became selected.
 */
namespace LdtClasses
{
    using System;

    public class LdtEventArgsLineSelectionChanged : System.EventArgs
    {
        public LdtLine ldtLine;
    }
}
