using System.Windows.Forms;

namespace ValteTra.Core.Common.FolderBrowser
{
    /// <summary>
    /// Lets the user pick a folder (over the standard FolderBrowserDialog).
    /// </summary>
    public class FolderSelectDialog
    {
        public string Title { get; set; } = "";

        public string SelectedPath { get; set; } = "";

        public DialogResult ShowDialog(IWin32Window owner = null)
        {
            using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = SelectedPath, ShowNewFolderButton = true })
            {
                var result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                    SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
