using System;
using ValteTra.Core.Storages;

namespace Messenger.MyEventArgs
{
    /// <summary>
    /// The recipient entered in <see cref="Messenger.UserControls.UCExternalUsers.FormExternalUsers"/>.
    /// </summary>
    public class EventArgExternalUsers : EventArgs
    {
        public ExternalUsers Item { get; set; }
    }
}
