using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace Messenger.UserControls
{
    /// <summary>
    /// Base of the searchable pages: a page names the grid a search box filters in
    /// SearchControlClientclient and the prompt of the empty search box in SearchNullText.
    /// </summary>
    public class ASearchControlClient : UserControl
    {
        /// <summary>
        /// The grid the search box filters; null while the page has none.
        /// </summary>
        public GridControl SearchControlClientclient { get; set; }

        /// <summary>
        /// Shown in the empty search box while this page is on screen.
        /// </summary>
        public virtual string SearchNullText => "Suche...";
    }
}
