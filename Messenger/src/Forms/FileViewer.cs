using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Messenger.UserControls;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;

namespace Messenger.Forms
{
    /// <summary>
    /// Shows a message of the inbox: its text and one tile for the message file and each
    /// attachment. A click on the message tile shows its text; a click on an attachment opens it
    /// with the program the desktop has for it; the tile's save button saves it as a file.
    /// </summary>
    public class FileViewer : XtraForm
    {
        private readonly FileList _fileList;

        public FileViewer(string dlsFile, string subject)
        {
            InitializeComponent();
            Text = subject ?? "";
            labelSubject.Text = subject ?? "";

            try
            {
                _fileList = FileList.Load(dlsFile);
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error("can't open inbox file '" + dlsFile + "': " + ex.Message);
                textBoxContent.Text = "Die Nachricht '" + dlsFile + "' kann nicht geöffnet werden.";
                return;
            }

            AddTile(_fileList.name ?? Path.GetFileName(dlsFile));
            foreach (var name in (_fileList.Attachments ?? new Hashtable()).Keys.Cast<object>().Select(k => k.ToString()).OrderBy(k => k))
                AddTile(name);

            ShowContent();
        }

        private void AddTile(string fileName)
        {
            var tile = new UcFileViewerItem { FileName = fileName };
            tile.ClickItem += Tile_ClickItem;
            tile.ClickSave += Tile_ClickSave;
            flowLayoutPanelFiles.Controls.Add(tile);
        }

        private bool IsMessageFile(string fileName) => flowLayoutPanelFiles.Controls.Count > 0
            && ((UcFileViewerItem)flowLayoutPanelFiles.Controls[0]).FileName == fileName;

        private void ShowContent()
        {
#pragma warning disable 612, 618
            textBoxContent.Text = _fileList.content ?? "";
#pragma warning restore 612, 618
        }

        /// <summary>
        /// The bytes of a tile: the message text, or the decoded attachment.
        /// </summary>
        private byte[] GetBytes(string fileName)
        {
            if (IsMessageFile(fileName))
            {
#pragma warning disable 612, 618
                return _fileList.ByteContent ?? Encoding.Default.GetBytes(_fileList.content ?? "");
#pragma warning restore 612, 618
            }
            return Convert.FromBase64String(_fileList.Attachments[fileName].ToString());
        }

        private void Tile_ClickItem(object sender, UcFileViewerItemEventArg e)
        {
            foreach (UcFileViewerItem tile in flowLayoutPanelFiles.Controls)
                if (tile != sender) tile.Selected = false;

            if (IsMessageFile(e.FileName))
            {
                ShowContent();
                return;
            }

            try
            {
                var tmpFile = Path.Combine(MDirectories.Tmp, Path.GetFileName(e.FileName));
                File.WriteAllBytes(tmpFile, GetBytes(e.FileName));
                Process.Start(tmpFile);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Die Datei '" + e.FileName + "' kann nicht geöffnet werden:\r\n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Tile_ClickSave(object sender, UcFileViewerItemEventArg e)
        {
            using (var sfd = new SaveFileDialog { FileName = Path.GetFileName(e.FileName), RestoreDirectory = true })
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                    File.WriteAllBytes(sfd.FileName, GetBytes(e.FileName));
            }
        }

        private void InitializeComponent()
        {
            this.labelSubject = new System.Windows.Forms.Label();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelFiles = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // labelSubject
            // 
            this.labelSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSubject.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(700, 26);
            // 
            // textBoxContent
            // 
            this.textBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxContent.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxContent.WordWrap = false;
            // 
            // flowLayoutPanelFiles
            // 
            this.flowLayoutPanelFiles.AutoScroll = true;
            this.flowLayoutPanelFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelFiles.Name = "flowLayoutPanelFiles";
            this.flowLayoutPanelFiles.Size = new System.Drawing.Size(700, 90);
            // 
            // FileViewer
            // 
            this.ClientSize = new System.Drawing.Size(700, 520);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.flowLayoutPanelFiles);
            this.Controls.Add(this.labelSubject);
            this.Name = "FileViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox textBoxContent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFiles;
    }
}
