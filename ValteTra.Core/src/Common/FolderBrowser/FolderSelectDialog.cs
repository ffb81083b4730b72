using System.Windows.Forms;

namespace ValteTra.Core.Common.FolderBrowser
{
    /// <summary>
    /// Lets the user pick a folder (over the standard FolderBrowserDialog).
    /// </summary>
    public class FolderSelectDialog
    {
        public string SelectedPath { get; private set; } = "";

        public DialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, ShowNewFolderButton = true })
            {
                var result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                    SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
