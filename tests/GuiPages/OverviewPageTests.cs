using System.Linq;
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
                var roots = Get<TreeList>(page, "treeListLog").Nodes;
                Assert.Equal(new[] { "LAB", "SCAN", "SCAN" }, roots.Select(n => (string)n.GetValue(0)));
                Assert.Contains(roots[0].Nodes, n => (string)n.GetValue(0) == "File -> ( Einsender = 'PRX' ) " + folder);
            }
        }
    }
}
