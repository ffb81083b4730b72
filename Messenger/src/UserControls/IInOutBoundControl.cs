/*
 * Contract with one event, AddItemClicked, whose handlers receive AddInboundItemEventArgs.
 */
using Messenger.MyEventArgs;
using System;

namespace Messenger.UserControls
{
    interface IInOutBoundControl
    {
        event EventHandler<AddInboundItemEventArgs> AddItemClicked;
    }
}
