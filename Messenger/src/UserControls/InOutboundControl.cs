/*
 * Bundles a name, a button, a view control and an add-item handler into one plain holder whose
 * public fields stay writable after construction.
 */
using System;
using System.Windows.Forms;
using Messenger.MyEventArgs;

namespace Messenger.UserControls
{
    public class InOutboundControl
    {
        // Fields
        public Control Button;
        public UserControl ViewControl;
        public EventHandler<AddInboundItemEventArgs> AddItemEvent;
        public string Name;

        /// <summary>
        /// The constructor never sets this, so it starts out false.
        /// </summary>
        public bool IsActive;

        public InOutboundControl(string name, Control button, UserControl view, EventHandler<AddInboundItemEventArgs>  addItemEvent)
        {
            Name = name;
            Button = button;
            ViewControl = view;
            AddItemEvent = addItemEvent;
        }
    }
}
