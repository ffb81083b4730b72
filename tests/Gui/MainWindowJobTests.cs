using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Messenger.Api.Interfaces;
using Messenger.FileTypes;
using Messenger.Forms;
using NamedPipeWrapper;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Processing;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.Gui
{
    /// <summary>
    /// Jobs the main window does besides its pages: a configuration import sent by a second start,
    /// the plugins' menu items and the export queue window.
    /// </summary>
    public class MainWindowJobTests
    {
        /// <summary>The item shown in one of the window's bars (or their drop-down menus) with the text.</summary>
        private static ToolStripItem Shown(Control window, string text)
        {
            IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
            IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) => items.Cast<ToolStripItem>()
                .SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            return Controls(window).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).Single(i => i.Text == text);
        }

        /// <summary>
        /// "/dlsx_import" with a file, as a second start hands it over the pipe: a file under the built-in
        /// password brings its imports and settings in; one under another password asks for it, and a
        /// wrong answer changes nothing.
        /// </summary>
        [Fact]
        public void DlsxImportOverThePipeTakesInImportsAndSettingsAndRefusesAWrongPassword()
        {
            var folder = NewDatabase();
            var workstation = ApplicationParameter.Instance.WorkstationId;
            DlAppConfig.Load(workstation, true); // this database's settings, not those an earlier test cached
            var praxis = Path.Combine(folder, "praxis.dlsx");
            new Dlsx
            {
                Inbounds = new[]
                {
                    new BaseInOutboundItem { Name = "LAB-A", Way = "PATH", Path = Path.Combine(folder, "a") },
                    new BaseInOutboundItem { Name = "LAB-B", Way = "PATH", Path = Path.Combine(folder, "b") },
                },
                ShowInbound = false,
                ShowOutbound = true,
                AnfoUrl = "http://127.0.0.1:9/oe/orderxp.php",
            }.Save(praxis, "SADLSX");
            var other = Path.Combine(folder, "other.dlsx");
            new Dlsx { Inbounds = new[] { new BaseInOutboundItem { Name = "LAB-C", Way = "PATH", Path = folder } }, ShowInbound = true, AnfoUrl = "http://127.0.0.1:8/x" }.Save(other, "geheim");

            using (var main = new Main(null))
            {
                main.Show();
                Application.DoEvents();
                var client = new NamedPipeClient<string>(ApplicationParameter.Instance.ProcessInformation.GetNamedPipeSessionId<Main>());
                client.Start();
                Assert.True(client.WaitForConnection(30000));
                // A second start sends its arguments joined by new lines (ApplicationParameter.Argument).
                client.PushMessage("/dlsx_import" + Environment.NewLine + praxis);
                PumpUntil(() => TableInbound.SelectAll().Count() == 2);

                var imported = new[] { ("LAB-A", "PATH", Path.Combine(folder, "a")), ("LAB-B", "PATH", Path.Combine(folder, "b")) };
                Assert.Equal(imported, TableInbound.SelectAll().OrderBy(i => i.Name).Select(i => (i.Name, i.Way, i.Path)));
                var config = DlAppConfig.Load(workstation, true);
                Assert.Equal((false, true, "http://127.0.0.1:9/oe/orderxp.php"), (config.SHOW_INBOUND, config.SHOW_OUTBOUND, config.ANFO_URL));

                var asked = Answering(() => client.PushMessage("/dlsx_import \"" + other + "\""), form =>
                {
                    form.Controls.OfType<TextBox>().Single().Text = "falsch";
                    form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    return form.GetType().Name + " " + form.Text;
                });
                client.Stop();

                Assert.Equal("TextPrompt Passwort", asked[0]);
                Assert.Equal(imported, TableInbound.SelectAll().OrderBy(i => i.Name).Select(i => (i.Name, i.Way, i.Path)));
                config = DlAppConfig.Load(workstation, true);
                Assert.Equal((false, true, "http://127.0.0.1:9/oe/orderxp.php"), (config.SHOW_INBOUND, config.SHOW_OUTBOUND, config.ANFO_URL));
                main.Close();
            }
        }

        /// <summary>
        /// A plugin dll in a folder under Plugins/ (here with its own abstract base class) puts its item into the menu bar's "Plugins" menu, and
        /// a click on the item reaches the plugin.
        /// </summary>
        [Fact]
        public void PluginInThePluginsFolderShowsItsItemInTheMenuBarAndGetsTheClick()
        {
            var folder = NewDatabase();
            var marker = Path.Combine(folder, "clicked.txt");
            var source = @"
                public abstract class PluginBase : Messenger.Api.Interfaces.IMessengerPlugin
                {
                    public abstract void ApplicationStartup(Messenger.Api.Interfaces.IMenuBarManager menu);
                }
                public class MarkerPlugin : PluginBase
                {
                    public override void ApplicationStartup(Messenger.Api.Interfaces.IMenuBarManager menu)
                    {
                        menu.MenuBar.AddButtonItem(""Befund holen"", null, (item, e) => System.IO.File.WriteAllText(@""" + marker + @""", item.Caption));
                    }
                }";
            var pluginFolder = Path.Combine(Path.GetFullPath(MDirectories.Plugins), "marker-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pluginFolder);
            try
            {
                var references = new[] { typeof(IMessengerPlugin).Assembly.Location, "System.Drawing.dll" };
                var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(references, Path.Combine(pluginFolder, "MarkerPlugin.dll")), source);
                Assert.Empty(compiled.Errors);

                using (var main = new Main(null))
                {
                    main.Show();
                    Application.DoEvents();

                    Assert.Equal("Plugins", main.MainMenuBar.LinksPersistInfo.Cast<DevExpress.XtraBars.LinkPersistInfo>().Last().Item.Caption);
                    var item = Shown(main, "Befund holen");
                    Assert.Equal("Plugins", item.OwnerItem.Text);
                    item.PerformClick();

                    Assert.Equal("Befund holen", File.ReadAllText(marker));
                    main.Close();
                }
            }
            finally
            {
                Directory.Delete(pluginFolder, true);
            }
        }

        /// <summary>
        /// The export queue window lists the queued files under their route and those of a deleted route
        /// apart, follows files put into or taken out of the queue, and its two delete actions (a route's
        /// "Warteschlange leeren", "Dateien ohne gültigen Export löschen") remove the files.
        /// </summary>
        [Fact]
        public void ExportQueueWindowListsFollowsAndEmptiesTheQueue()
        {
            var folder = NewDatabase();
            foreach (var old in Directory.GetFiles(MDirectories.TmpExportQue)) File.Delete(old);
            int Route(string institute)
            {
                var id = TableNumberpool.GetNextId("OUTBOUNDID");
                TableOutbound.Insert(new BaseInOutboundItem { Id = id, Way = "PATH", InboundName = "LAB", Path = folder, Institute = institute });
                return id;
            }
            // Named and written as AExport.MoveToTmpExportQue does when a route cannot deliver.
            string Queue(int route, string file, int second)
            {
                var queued = MDirectories.TmpExportQue + "/" + $"OutExp###{route}###{new DateTime(2024, 3, 1, 8, 0, second).Ticks}###.dls";
                Serializer.SerializeObject(queued, new FileList { name = Path.Combine(folder, file) });
                return queued;
            }
            int a = Route(""), b = Route("PRAXIS"), c = Route("");
            Queue(a, "a1.ldt", 1);
            Queue(a, "a2.ldt", 2);
            var b1 = Queue(b, "b1.ldt", 3);
            Queue(c, "c1.ldt", 4);
            TableOutbound.DeleteById(c);

            using (var main = new Main(null))
            {
                main.Show();
                var queue = main.ShowExportQueue();
                Application.DoEvents();
                var root = Get<TreeView>(queue, "treeView1").Nodes[0];
                string[] Listed() => root.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>().Select(f => g.Tag + " " + f.Text.Split('|')[1].Trim())).ToArray();

                Assert.Equal(new[] { $"LAB (id='{a}') -> * -> {folder}", $"LAB (id='{b}') -> institute='PRAXIS' -> {folder}", $"Export {c} konnte nicht gefunden werden. (Dateien werden nicht mehr abgearbeitet)" },
                    root.Nodes.Cast<TreeNode>().Select(g => g.Text));
                Assert.Equal($"{new DateTime(2024, 3, 1, 8, 0, 1)} | a1.ldt", root.Nodes[0].Nodes[0].Text);
                Assert.Equal(new[] { $"{a} a1.ldt", $"{a} a2.ldt", $"{b} b1.ldt", $"{c} c1.ldt" }, Listed());

                // A file queued while the window is open joins its route.
                var b2 = Queue(b, "b2.ldt", 5);
                PumpUntil(() => Listed().Contains($"{b} b2.ldt"));
                Assert.Equal(new[] { $"{a} a1.ldt", $"{a} a2.ldt", $"{b} b1.ldt", $"{b} b2.ldt", $"{c} c1.ldt" }, Listed());

                // "Warteschlange leeren" in the route's context menu (a right click selects the node).
                var routeA = root.Nodes[a.ToString()];
                Get<TreeView>(queue, "treeView1").SelectedNode = routeA;
                var asked = Answering(() => routeA.ContextMenuStrip.Items[0].PerformClick(), Button("Yes"));
                Assert.Contains(routeA.Text, asked[0]);
                PumpUntil(() => Listed().Length == 3);
                Assert.Equal(new[] { $"{b} b1.ldt", $"{b} b2.ldt", $"{c} c1.ldt" }, Listed());

                asked = Answering(() => Shown(queue, "Dateien ohne gültigen Export löschen").PerformClick(), Button("Yes"));
                Assert.StartsWith("Möchten Sie wirklich alle Dateien", asked[0]);
                PumpUntil(() => Listed().Length == 2);
                Assert.Equal(new[] { $"{b} b1.ldt", $"{b} b2.ldt" }, Listed());
                Assert.Equal(new[] { b1, b2 }.Select(Path.GetFileName), Directory.GetFiles(MDirectories.TmpExportQue).Select(Path.GetFileName).OrderBy(f => f));

                // Files taken out of the queue (as a later pass does once it delivered them) leave the tree.
                File.Delete(b1);
                File.Delete(b2);
                PumpUntil(() => root.Nodes.Count == 0);
                Assert.Empty(root.Nodes);
                queue.Close();
                main.Close();
            }
        }
    }
}
