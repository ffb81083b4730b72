/*
 * Keeps a list of entries, each pairing a clickable panel (Button) with a view control, and shows
 * the view of the clicked entry inside one host panel. AddInOutControl attaches the hover, leave
 * and click handlers to each entry's button and forwards the view's add-item event to the entry.
 * The click handler marks one entry active, and the leave handler reads that flag to keep the
 * active button highlighted. SetExternalUsers passes a user list to every view that implements
 * IOutboundToGui.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValteTra.Core.Storages;
using Messenger.UserControls;
using Messenger.UserControls.GOutbound;


namespace Messenger.Storages
{
    public class InOutControlManager
    {
        private Panel _viewPanel;
        public List<InOutboundControl> InboundCtrl = new List<InOutboundControl>();

        public InOutControlManager(Panel viewPanel)
        {
            _viewPanel = viewPanel;
        }

        /// <summary>
        /// Linear search that returns the first entry with this Name, or null when none matches.
        /// </summary>
        public InOutboundControl GetControlByName(string name)
        {
            foreach (var item in InboundCtrl)
                if (item.Name == name)
                    return item;
            return null;
        }

        public void SetExternalUsers(IEnumerable<ExternalUsers> users)
        {
            // Views that don't implement IOutboundToGui are skipped and never receive the list.
            InboundCtrl.Where(x => x.ViewControl is IOutboundToGui)
                .ForEach(x => (x.ViewControl as IOutboundToGui)?.SetExternalUsers(users));
        }

        public void AddInOutControl(InOutboundControl ioc)
        {
            ioc.Button.MouseMove += pInOut_MouseMove;
            ioc.Button.MouseLeave += pInOut_MouseLeave;
            ioc.Button.Click += pInOut_Click;
            ((IInOutBoundControl) ioc.ViewControl).AddItemClicked += ioc.AddItemEvent;
            InboundCtrl.Add(ioc);
        }
#region events


        /// <summary>
        /// Attached only to entry buttons, so sender is expected to be a Panel; any other sender
        /// makes the cast throw.
        /// </summary>
        public void pInOut_MouseMove(object sender, MouseEventArgs e)
        {
            ((Panel) sender).BackColor = Color.LightGray;
            ((Panel) sender).Cursor = Cursors.Hand;
        }

        public void pInOut_MouseLeave(object sender, System.EventArgs e)
        {
            // Clears the highlight only for a non-active entry, so the active button stays grey
            // after the pointer leaves.
            foreach (var item in InboundCtrl)
                if (item.Button == sender && !item.IsActive)
                    ((Panel) sender).BackColor = Color.Transparent;
        }

        public void pInOut_Click(object sender, System.EventArgs e)
        {
            ((Panel) sender).BackColor = Color.LightGray;

            // Every entry is first reset to inactive with a transparent button, the clicked one
            // included, and then the matching entry is made active again.
            foreach (var item in InboundCtrl)
            {
                item.IsActive = false;
                item.Button.BackColor = Color.Transparent;
                if (sender == item.Button)
                {
                    item.IsActive = true;
                    // The host panel holds only one view at a time, so any earlier view is removed
                    // before the new one is added.
                    _viewPanel.Controls.Clear();
                    var viewControl = item.ViewControl;

                    // With a null EventArgs the input fields are kept, so calling the handler
                    // directly with e null switches views without clearing what was typed.
                    if (e != null && viewControl is IUserControlWb)
                    {
                        (viewControl as IUserControlWb).ClearInputFields();
                    }

                    viewControl.Dock = DockStyle.Bottom;

                    _viewPanel.Controls.Add(viewControl);
                }
            }
        }
#endregion
    }
}
