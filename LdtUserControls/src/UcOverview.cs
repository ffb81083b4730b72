/*
 * Composes the viewer: a file picker on top, the record list in the upper pane, and record
 * details, record lines and results below, and wires them together. Choosing a file, in the picker
 * or via SetFilePath, builds an LdtFile and hands it to the record list; selecting a record there
 * pushes the same record into the three lower views. Splitter positions come from AppConfig on
 * load and, with AutoSave on, are written back with the parent form's location and size when that
 * form closes.
 */
using LdtClasses;
using ldtInspector.NSAppConfig;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace LdtUserControls
{
    public partial class UcOverview : UserControl
    {
        private LdtFile m_LdtFile;

        public UcOverview()
        {
            InitializeComponent();

            ucLdtRecordList.Clear();
            ucLdtRecordList.ehLdtRecordSelectionChanged += ucLdtRecordList_ehLdtRecordSelectionChanged;
        }

        private void UcOverviewLoad ( object sender, EventArgs e )
        {
            // ParentForm is known only once the control sits in a form; hosted without one,
            // nothing is saved on close.
            if ( ParentForm != null ) ParentForm.FormClosing += MainForm_FormClosing;
            if ( !AppConfig.Instance.UseStoredSplitterDistances ) return;

            // A stored value of zero or less counts as unset and keeps the designer distance (224,
            // 244 or 178).
            if ( AppConfig.Instance.SplitterDistanceRecordsRecord > 0 ) { splitContainerRecordsRecord.SplitterDistance = AppConfig.Instance.SplitterDistanceRecordsRecord; }
            if ( AppConfig.Instance.SplitterDistanceDetailsResults > 0 ) { splitContainerDetailsResults.SplitterDistance = AppConfig.Instance.SplitterDistanceDetailsResults; }
            if ( AppConfig.Instance.SplitterDistanceDetails > 0 ) { splitContainerDetails.SplitterDistance = AppConfig.Instance.SplitterDistanceDetails; }
        }

        private void MainForm_FormClosing ( object sender, FormClosingEventArgs e )
        {
            if ( !AppConfig.Instance.AutoSave ) return;

            AppConfig.Instance.MainFormLocation = ParentForm.Location;
            AppConfig.Instance.MainFormSize = ParentForm.Size;

            AppConfig.Instance.SplitterDistanceRecordsRecord = splitContainerRecordsRecord.SplitterDistance;
            AppConfig.Instance.SplitterDistanceDetailsResults = splitContainerDetailsResults.SplitterDistance;
            AppConfig.Instance.SplitterDistanceDetails = splitContainerDetails.SplitterDistance;

            // The configuration is written to disk only when AppConfig reports a change.
            if ( AppConfig.Instance.Changed ) AppConfig.Instance.safeToFile ();
        }

        private void toolStripMenuItemSettings_Click ( object sender, EventArgs e )
        {
            AppConfigDlg appConfigDlg = new AppConfigDlg ();
            appConfigDlg.ShowDialog ();
        }

        private void toolStripMenuItemLdtDescription_Click ( object sender, EventArgs e )
        {
            if ( string.IsNullOrEmpty ( AppConfig.Instance.FPathPdfLdtDescription ) )
            {
                MessageBox.Show ( "Keine LDT-Datensatz-Beschreibung in den Einstellungen gefunden.\r\nDer Pfad kann in den Einstellungen festgelegt werden ...", "So ein Mist!" );
                return;
            }


            string fPath_Dir = "";
            string fPath_Filename = "";
            // Splits at the last backslash: "docs\ldt.pdf" gives index 4, directory "docs" and
            // file "ldt.pdf". With no backslash, or one only at index 0, the whole string becomes
            // the file name and the working directory stays empty.
            int index = AppConfig.Instance.FPathPdfLdtDescription.LastIndexOf ( '\\' );
            if ( index > 0 )
            {
                fPath_Dir = AppConfig.Instance.FPathPdfLdtDescription.Substring ( 0, index );
                fPath_Filename = AppConfig.Instance.FPathPdfLdtDescription.Substring ( index + 1 );
            } else
            {
                fPath_Filename = AppConfig.Instance.FPathPdfLdtDescription;
            }

            Process cmd = new Process ();
            // Shell execution opens the file with the program associated with its type, resolved
            // against WorkingDirectory.
            cmd.StartInfo.UseShellExecute = true;
            cmd.StartInfo.WorkingDirectory = fPath_Dir;
            cmd.StartInfo.FileName = fPath_Filename;

            try
            {
                cmd.Start ();

            } catch ( Exception ex )
            {
                MessageBox.Show ( string.Format ( "{0}\r\n\r\nVerzeichnis: \"{1}\"\r\nDatei: \"{2}\"", ex.Message, fPath_Dir, fPath_Filename )
                    , "Fehler beim Anzeigen"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning );
            }



        }

        private void ucLdtRecordList_ehLdtRecordSelectionChanged ( object sender, LdtEventArgsRecordSelectionChanged eArgs )
        {
            // A null record means no single record is selected; the lower views keep showing the
            // previous one.
            if ( eArgs.ldtRecord == null ) return;

            ucLdtRecord.LdtRecord = eArgs.ldtRecord;
            ucLdtRecordDetails.LdtRecord = eArgs.ldtRecord;

            ucLdtResults.LdtRecord = eArgs.ldtRecord;
        }

        /// <summary>
        /// Loads directly, bypassing the picker, so its text box is not updated and no existence
        /// check runs; a failed load surfaces as the handler's message box.
        /// </summary>
        public void SetFilePath(string filePath)
        {
            LdtClasses.LdtEventArgsFileSelected eArgs = new LdtEventArgsFileSelected ();
            eArgs.strFilePath = filePath;
            ucLdtFileSelect_ehLdtFileSelected ( this, eArgs );
        }

        private void ucLdtFileSelect_ehLdtFileSelected ( object sender, LdtClasses.LdtEventArgsFileSelected eArgs )
        {
            if ( string.IsNullOrEmpty ( eArgs.strFilePath ) ) return;

            // If the LdtFile constructor throws, m_LdtFile and the record list keep the previously
            // loaded file.
            try
            {
                m_LdtFile = new LdtClasses.LdtFile ( eArgs.strFilePath );
                ucLdtRecordList.LdtFile = m_LdtFile;

            } catch ( Exception ex )
            {
                MessageBox.Show ( ex.Message + "\r\n\r\n" + ex.StackTrace, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Stop );
            }
        }

    }
}
