using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Messenger.UserControls;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Processing;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.GuiPages
{
    /// <summary>The overview tree (UcInOutbound): imports with the exports that hang off them.</summary>
    public class OverviewPageTests
    {
        [Fact]
        public void ShowsEachImportWithItsExportsEvenWhenNamesRepeat()
        {
            var folder = NewDatabase();
            TableInbound.Insert(new BaseInOutboundItem { Name = "LAB", Way = "HTTP", Server = "http://127.0.0.1:1/lab" });
            TableInbound.Insert(new BaseInOutboundItem { Name = "SCAN", Way = "PATH", Path = folder });
            TableInbound.Insert(new BaseInOutboundItem { Name = "SCAN", Way = "EMAIL", Server = "127.0.0.1" });
            TableOutbound.Insert(new BaseInOutboundItem { Way = "PATH", MessageTyp = "File", InboundName = "LAB", Institute = "PRX", Path = folder, KeyRing = "" });

            var page = new UcInOutbound();
            using (Host(page))
            {
                // The tree shows each node's column texts.
                TreeView tree = Get<TreeList>(page, "treeListLog");
                var roots = tree.Nodes.Cast<TreeNode>().ToList();
                Assert.Equal(new[] { "LAB", "SCAN", "SCAN" }, roots.Select(n => n.Text));
                Assert.Contains(roots[0].Nodes.Cast<TreeNode>(), n => n.Text == "File -> ( Einsender = 'PRX' ) " + folder);
            }
        }
    }
}
