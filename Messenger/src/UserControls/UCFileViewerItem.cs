/*
 * Shows one file as a row with a type icon, its name and a save button, and tracks a selected
 * state through its background colour. Setting FileName updates the label, the tooltip and the
 * icon. A click on the row, the label or the icon selects the row and raises ClickItem, while the
 * save button raises ClickSave; both carry the stored file name. The designer routes the enter and
 * leave events of the row, the label and the icon to the same two hover handlers, so hover and
 * selection share BackColor and Hover must restore the selection colour on leave.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Messenger.UserControls
{
    public partial class UcFileViewerItem : UserControl
    {
        private string _filename;
        private bool _isSelected = false;
        
        public UcFileViewerItem()
        {
            InitializeComponent();
        }

        public string FileName
        {
            get {return _filename; }
            set
            {
                _filename = value;
                tfFileName.Text = value;
                toolTip1.SetToolTip(tfFileName,value);

                // The icon follows the extension alone: "report.pdf" gives ".pdf", which
                // GetFileIconImageListIndex maps to the "PDF.png" entry.
                btImage.ImageIndex = GetFileIconImageListIndex(Path.GetExtension(value));
            }
        }

        public bool Selected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                this.SetSelected(value);
            }
        }

        /// <summary>
        /// Refresh forces an immediate repaint here, whereas Hover changes BackColor without one.
        /// </summary>
        private void SetSelected(bool selected)
        {
            if (selected)
            {
                this.BackColor = Color.LightBlue;
                Refresh();
            }
            else
            {
                this.BackColor = Color.White;
                Refresh();
            }
        }

        private void Hover(bool mouseOver)
        {
            if (mouseOver)
            {
                // A selected row keeps its light blue while the mouse is over it.
                if (!this.Selected)
                {
                    this.BackColor = Color.LightGray;
                }
            }
            else
            {
                // On leave, a selected row goes back to light blue rather than white, undoing any
                // hover colour.
                if (this.Selected)
                {
                    this.SetSelected(this.Selected);
                }
                else
                {
                    this.BackColor = Color.White;
                }
            }
        }

        public event EventHandler<UcFileViewerItemEventArg> ClickItem;
        public event EventHandler<UcFileViewerItemEventArg> ClickSave;


        private void UCFileViewerItem_MouseClick(object sender, MouseEventArgs e)
        {
            // Only this row is marked, and nothing in this class ever sets Selected back to false.
            Selected = true;
            UcFileViewerItemEventArg arg = new UcFileViewerItemEventArg();
            arg.FileName = this._filename;
            ClickItem(this, arg);
        }

        private void tfFileName_Click(object sender, EventArgs e)
        {
            Selected = true;
            UcFileViewerItemEventArg arg = new UcFileViewerItemEventArg();
            arg.FileName = this._filename;
            ClickItem(this, arg);
        }

        private void btImage_Click(object sender, EventArgs e)
        {
            Selected = true;
            UcFileViewerItemEventArg arg = new UcFileViewerItemEventArg();
            arg.FileName = this._filename;
            ClickItem(this, arg);
        }

        private int GetFileIconImageListIndex(string endung)
        {
            // The key is the extension uppercased, without its dot, plus ".png": ".docx" becomes
            // "DOCX.png" at index 27, while a name with no extension gives "" and so ".png", which
            // matches no key.
            int imageIndex = imageList1.Images.IndexOfKey(endung.ToUpperInvariant().Replace(".", "") + ".png");
            // Index 20 is the entry keyed "Default.png" in the designer's image list, so
            // reordering that list changes the fallback icon.
            if (imageIndex == -1)
            {
                //Wenn kein Symbol für den Dateityp verfügbar ist, wird immer die Default-Datei angezeigt.
                imageIndex = 20;
            }
            return imageIndex;
        }

        private void tfFileName_MouseEnter(object sender, EventArgs e)
        {
            this.Hover(true);
        }

        private void btImage_MouseLeave(object sender, EventArgs e)
        {
            this.Hover(false);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // ClickSave is raised only when it has subscribers; otherwise the click does nothing.
            if (ClickSave != null)
            {
                UcFileViewerItemEventArg arg = new UcFileViewerItemEventArg();
                arg.FileName = this._filename;
                ClickSave(this, arg);
            }
        }
    }
}
