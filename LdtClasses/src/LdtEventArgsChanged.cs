/*
 * Event data carrying a changed flag and the affected property's name.
 */
namespace LdtClasses
{
    using System;

    public class LdtEventArgsChanged : System.EventArgs
    {
        public bool bChanged;

        public string strProperty;
    }
}
