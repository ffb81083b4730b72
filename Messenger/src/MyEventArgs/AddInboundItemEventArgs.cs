using System;
using ValteTra.Core.Processing;

namespace Messenger.MyEventArgs
{
    /// <summary>
    /// Carries the import or export route an editor built from its fields. IsNew is set by the
    /// import editors (no route loaded); the export editors tell an update by a non-zero Item.Id.
    /// </summary>
    public class AddInboundItemEventArgs : EventArgs
    {
        public BaseInOutboundItem Item { get; set; }
        public bool IsNew { get; set; }
    }
}
