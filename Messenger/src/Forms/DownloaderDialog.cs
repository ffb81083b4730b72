/*
 * Shows the progress of one download and lets the user open or save the finished file, which is
 * deleted from disk when the dialog closes. The constructor creates a private MessengerBrowserFile
 * and binds the labels, progress bar and buttons to its properties. Callers push progress through
 * UpdateInfoForDownloadedItem, which copies the values in and re-reads every binding. Save copies
 * the file elsewhere before the dialog closes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Core.Base;
using log4net;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using DevExpress.XtraEditors.Controls;
using ValteTra.Core.Browser;
using System.IO;

namespace Messenger.Forms
{
  public class DownloaderDialog : XtraForm
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The dialog's own model, created in the constructor and bound to the controls. Callers'
        /// items are copied into it and are never bound directly.
        /// </summary>
        private MessengerBrowserFile _browserFile;
        private IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControlFileName;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlDownload;
        private DevExpress.XtraEditors.LabelControl labelControlDownloadedBytes;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOpen;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;

        public DownloaderDialog() {
            this.InitializeComponent();
            this._browserFile = new MessengerBrowserFile();
            this.simpleButtonOpen.Click += (sender, e) => this.OpenDownloadedFile();
            // Save copies first and then closes. Closing deletes the downloaded file, so the copy
            // must come before Close. The dialog also closes when the save dialog is cancelled.
            this.simpleButtonSave.Click += (sender, e) =>
            {
                this.SaveDownloadedFile();
                this.Close();
            };
            // Every close, including one after Open, removes the downloaded file from disk.
            this.FormClosed += (sender, e) => this.DeleteDownloadedFile();
            // Property names are given as strings, so renaming them on MessengerBrowserFile means
            // changing these bindings too.
            this.progressBarControlDownload.DataBindings.Add("EditValue", this._browserFile, "DownloadProgressPercent");
            this.labelControlDownloadedBytes.DataBindings.Add("Text", this._browserFile, "CurrentFileSizeInfo");
            this.labelControlFileName.DataBindings.Add("Text", this._browserFile, "FileName");
            this.labelControlFileName.DataBindings.Add("ToolTip", this._browserFile, "FileName");
            this.simpleButtonOpen.DataBindings.Add("Enabled", this._browserFile, "FileDownloaded");
            this.simpleButtonSave.DataBindings.Add("Enabled", this._browserFile, "FileDownloaded");
        }

        /// <summary>
        /// A finished item is logged and marks the file as downloaded; progress values are copied
        /// while the item is in progress or finished.
        /// </summary>
        public void UpdateInfoForDownloadedItem(MessengerBrowserFile downloadItem) {
            // If either time is missing, the duration is null and the log shows an empty value.
            if (downloadItem.IsComplete)
                Log.Debug(string.Format("Downloaded file '{0}' for '{1}' sec.", downloadItem.FullPathName, (downloadItem.EndTime - downloadItem.StartTime)?.TotalSeconds));
            if (downloadItem.IsComplete || downloadItem.IsInProgress)
            {
                // An empty path on a later update does not erase a path already received.
                if (!string.IsNullOrEmpty(downloadItem.FullPathName))
                    this._browserFile.FullPathName = downloadItem.FullPathName;
                this._browserFile.DownloadProgressPercent = downloadItem.DownloadProgressPercent;
                this._browserFile.DownloadedFileSize = downloadItem.DownloadedFileSize;
                this._browserFile.TotalFileSize = downloadItem.TotalFileSize;
                // Later updates only ever set completion and never clear it.
                if (downloadItem.IsComplete)
                    this._browserFile.IsComplete = true;
            }
            // Mono's binding does not follow PropertyChanged, so the bound controls read the values again.
            foreach (Control control in this.Controls)
                foreach (Binding binding in control.DataBindings)
                    binding.ReadValue();
        }

        private void SaveDownloadedFile() {
            if (string.IsNullOrEmpty(this._browserFile.FullPathName) || !System.IO.File.Exists(this._browserFile.FullPathName))
                return;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = this._browserFile.FileName;
            // Example: report.pdf gives the extension pdf and the filter PDF-Dateien
            // (*.pdf)|*.pdf|Alle Dateien (*.*)|*.*.
            string extension = Path.GetExtension(this._browserFile.FullPathName).TrimStart('.');
            saveFileDialog.Filter = extension.ToUpper() + "-Dateien (*." + extension + ")|*." + extension + "|Alle Dateien (*.*)|*.*";
            saveFileDialog.DefaultExt = extension;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            // Overwrite is true, so an existing target file is replaced.
            System.IO.File.Copy(this._browserFile.FullPathName, saveFileDialog.FileName, true);
        }

        private void OpenDownloadedFile() {
            if (string.IsNullOrEmpty(this._browserFile.FullPathName) || !System.IO.File.Exists(this._browserFile.FullPathName))
                return;
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(this._browserFile.FullPathName));
        }

        /// <summary>
        /// Only IOException is caught and logged. Other exceptions from File.Delete pass on to the
        /// FormClosed handler that called this.
        /// </summary>
        private void DeleteDownloadedFile() {
            if (string.IsNullOrEmpty(this._browserFile.FullPathName) || !System.IO.File.Exists(this._browserFile.FullPathName))
                return;
            try
            {
                System.IO.File.Delete(this._browserFile.FullPathName);
            }
            catch (IOException ex)
            {
                Log.Error(ex.Message);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. AcceptButton is the Open button, so Enter presses Open.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloaderDialog));
            this.labelControlFileName = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControlDownload = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControlDownloadedBytes = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonOpen = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize) this.progressBarControlDownload.Properties).BeginInit();
            this.SuspendLayout();
            this.labelControlFileName.Anchor = AnchorStyles.Top;
            this.labelControlFileName.Appearance.Options.UseTextOptions = true;
            this.labelControlFileName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlFileName.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelControlFileName.Location = new System.Drawing.Point(11, 34);
            this.labelControlFileName.Name = "labelControlFileName";
            this.labelControlFileName.Size = new System.Drawing.Size(289, 13);
            this.labelControlFileName.TabIndex = 0;
            this.labelControlFileName.Text = "Downloading ...";
            this.progressBarControlDownload.Anchor = AnchorStyles.Top;
            this.progressBarControlDownload.Location = new System.Drawing.Point(80, 90);
            this.progressBarControlDownload.Name = "progressBarControlDownload";
            this.progressBarControlDownload.Size = new System.Drawing.Size(151, 18);
            this.progressBarControlDownload.TabIndex = 1;
            this.labelControlDownloadedBytes.Anchor = AnchorStyles.Top;
            this.labelControlDownloadedBytes.Appearance.Options.UseTextOptions = true;
            this.labelControlDownloadedBytes.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlDownloadedBytes.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.labelControlDownloadedBytes.Location = new System.Drawing.Point(80, 71);
            this.labelControlDownloadedBytes.Name = "labelControlDownloadedBytes";
            this.labelControlDownloadedBytes.Size = new System.Drawing.Size(151, 13);
            this.labelControlDownloadedBytes.TabIndex = 2;
            this.labelControlDownloadedBytes.Text = "0/0";
            this.simpleButtonOpen.Location = new System.Drawing.Point(12, 128);
            this.simpleButtonOpen.Name = "simpleButtonOpen";
            this.simpleButtonOpen.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOpen.TabIndex = 3;
            this.simpleButtonOpen.Text = "Öffnen";
            this.simpleButtonSave.Location = new System.Drawing.Point(226, 128);
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonSave.TabIndex = 4;
            this.simpleButtonSave.Text = "Speichern";
            this.AcceptButton = (IButtonControl) this.simpleButtonOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 163);
            this.Controls.Add((Control) this.simpleButtonSave);
            this.Controls.Add((Control) this.simpleButtonOpen);
            this.Controls.Add((Control) this.labelControlDownloadedBytes);
            this.Controls.Add((Control) this.progressBarControlDownload);
            this.Controls.Add((Control) this.labelControlFileName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloaderDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Datei herunterladen";
            ((System.ComponentModel.ISupportInitialize) this.progressBarControlDownload.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
