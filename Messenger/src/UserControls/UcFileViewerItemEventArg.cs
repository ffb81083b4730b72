/*
 * Carries the file name of the item that raised a click event.
 */
using System;

namespace Messenger.UserControls
{
    public class UcFileViewerItemEventArg:EventArgs
    {
        public string FileName { set; get; }
    }
}
