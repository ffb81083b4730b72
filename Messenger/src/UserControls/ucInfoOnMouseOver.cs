/*
 * Shows a fixed message in a shared label while the mouse is over a given control, moving the
 * label to that control's height, and clears it on leave. The instance stays attached through the
 * two event subscriptions made in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Messenger.UserControls
{
    public class UcInfoOnMouseOver
    {
        private readonly Label _showInLabel;
        
        private Color _oldBgColor;
        private readonly string _message;
        
        public UcInfoOnMouseOver(Control control, Label showInLabel, string text)
        {
            _oldBgColor = control.BackColor;
            _showInLabel = showInLabel;
            _message = text;
            control.MouseEnter += control_MouseEnter;
            control.MouseLeave += control_MouseLeave;
        }

        private void control_MouseLeave(object sender, System.EventArgs e)
        {
            Control c = sender as Control;
            if(c == null) return;
            // A disabled control leaves the label as it is, on enter as on leave.
            if(!c.Enabled) return;

            _showInLabel.Text = "";
        }

        private void control_MouseEnter(object sender, System.EventArgs e)
        {
            Control c = sender as Control;
            if (c == null) return;
            if (!c.Enabled) return;

            _showInLabel.Text = _message;
            // Only Y changes, and it is relative to the control's parent, so the label lines up
            // only when both share that parent's coordinates.
            _showInLabel.Location = new Point(_showInLabel.Location.X, c.Location.Y);
        }
    }
}
