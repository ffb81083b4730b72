/*
 * Lets the user pick a file through a read-only path box and a "..." button, and reports each
 * accepted path to subscribers of ehLdtFileSelected. Every route that accepts a path (the button's
 * dialog, LoadLdtFile, and the FilePath setter for an existing file) ends in SetLdtFileSelected,
 * which writes the text box first and then raises the event. FPathDefault only seeds the dialog's
 * starting folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LdtUserControls
{
    public partial class UCLdtFileSelect : UserControl
    {
        public event EventHandler<LdtClasses.LdtEventArgsFileSelected> ehLdtFileSelected;

        private string m_FPathDefault;

        public UCLdtFileSelect()
        {
            InitializeComponent();
        }

        public string FPathDefault
        {
            get { return m_FPathDefault; }
            set { m_FPathDefault = value; }
        }

        public string FilePath
        {
            get { return textBoxFilePath.Text; }
            set {
                // A non-empty path is taken only if the file exists; a missing file leaves the box
                // and subscribers untouched. An empty string clears the box without raising the
                // event.
                if ( value.Length > 0 )
                {
                    if ( new FileInfo ( value ).Exists )
                        SetLdtFileSelected ( value );
                }
                else
                    textBoxFilePath.Text = value;
            }
        }

        /// <summary>
        /// Unlike the FilePath setter, this does not check that the file exists.
        /// </summary>
        public void LoadLdtFile ( string strFilePath )
        {
            SetLdtFileSelected ( strFilePath );
        }

        private void SetLdtFileSelected ( string strFilePath )
        {
            textBoxFilePath.Text = strFilePath;
            if ( ehLdtFileSelected != null )
            {
                LdtClasses.LdtEventArgsFileSelected eArgs = new LdtClasses.LdtEventArgsFileSelected ();
                eArgs.strFilePath = textBoxFilePath.Text;

                ehLdtFileSelected ( this, eArgs );
            }
        }
        private void buttonFileSelect_Click ( object sender, EventArgs e )
        {
            // A null or empty default leaves InitialDirectory as it was.
            if ( m_FPathDefault != null && m_FPathDefault.Length > 0 )
            {
                openFileDialogLdt.InitialDirectory = m_FPathDefault;
            }
            DialogResult result = openFileDialogLdt.ShowDialog ();
            // Cancelling keeps the current path and raises nothing.
            if ( result != DialogResult.OK ) return;

            SetLdtFileSelected ( openFileDialogLdt.FileName );		
        }

    }
}
