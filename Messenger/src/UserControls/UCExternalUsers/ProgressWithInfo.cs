using System.Windows.Forms;

namespace Messenger.UserControls.UCExternalUsers
{
    /// <summary>
    /// A small progress bar with a caption, shown while a key is generated.
    /// </summary>
    public partial class ProgressWithInfo : UserControl
    {
        public ProgressWithInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the caption and sets the bar to the given percentage (clamped to 0..100).
        /// </summary>
        public void SetTextAndStatus(int percent, string text)
        {
            label1.Text = text;
            progressBar1.Value = System.Math.Max(progressBar1.Minimum, System.Math.Min(progressBar1.Maximum, percent));
        }
    }
}
