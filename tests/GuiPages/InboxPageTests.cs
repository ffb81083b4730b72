using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Messenger.Forms;
using Messenger.UserControls.Inbox;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using ValteTra.Tests.Core;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.GuiPages
{
    /// <summary>The inbox page (GInbox): list, open, save, delete and export a message again.</summary>
    public class InboxPageTests
    {
        /// <summary>
        /// A message as the import's file handler stores it: the lab's Latin-9 bytes read through Encoding.Default
        /// (FileHandle.ReadFile), a .dls file and its inbox row.
        /// </summary>
        private static InboxItem Receive(string folder, string name, string content)
        {
            var dls = Path.Combine(folder, name + ".dls");
            Serializer.SerializeObject(dls, new FileList
            {
                name = name,
                content = Encoding.Default.GetString(FileHandlerTests.Latin9.GetBytes(content)),
                Attachments = new Hashtable { { "befund.pdf", Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4")) } }
            });
            var item = new InboxItem { FileName = dls, FileNameOrigin = name, InboundName = "LAB", Subject = "Befund " + name, InDate = DateTime.Now, Sender = "LAB", Priority = "", Attachments = true };
            InboxStorage.Instance.AddInboxItem(item);
            return item;
        }

        private static void Select(GridView view, InboxItem item)
        {
            view.FocusedRowHandle = Handle(view, "FileName", item.FileName);
            view.ClearSelection();
            view.SelectRow(view.FocusedRowHandle);
            Application.DoEvents();
        }

        [Fact]
        public void ListsOpensSavesDeletesAndExportsMessages()
        {
            var folder = NewDatabase();
            var first = Receive(folder, "first.ldt", "8000 Hämoglobin");
            var second = Receive(folder, "second.ldt", "8000 second result");

            var page = new GInbox();
            using (Host(page))
            {
                var view = Get<GridView>(page, "gridView1");
                page.ReloadData();
                page.ReloadData();
                Assert.Equal(2, view.DataRowCount);

                // Open: the viewer shows the message text and its attachment, and it counts as read.
                Select(view, first);
                var shown = Answering(() => Call(page, "gridControlInbox_DoubleClick", page, EventArgs.Empty),
                    Close<FileViewer>(v => v.Text + "|" + Get<Control>(v, "textBoxContent").Text + "|" + Get<Control>(v, "flowLayoutPanelFiles").Controls.Count));
                Assert.Equal("Befund first.ldt|8000 Hämoglobin|2", shown[0]);
                Assert.True(TableInbox.SelectAll().Single(i => i.FileName == first.FileName).Readed);

                // Save: the message text goes into the chosen folder, in the lab's Latin-9 bytes.
                var target = Directory.CreateDirectory(Path.Combine(folder, "saved")).FullName;
                Answering(() => Call(page, "markierteNachrichtenSpeichernUnterToolStripMenuItem_Click", page, EventArgs.Empty),
                    PickFolder(target), Button("Yes"), Button("No"));
                Assert.Equal(FileHandlerTests.Latin9.GetBytes("8000 Hämoglobin"), File.ReadAllBytes(Path.Combine(target, "first.ldt")));

                // Export again: the menu offers the routes of the message's import and those for
                // every import; the export itself stops at the licence check (no licence here).
                TableOutbound.Insert(new BaseInOutboundItem { Way = "PATH", MessageTyp = "File", InboundName = "LAB", Path = target, KeyRing = "" });
                TableOutbound.Insert(new BaseInOutboundItem { Way = "PATH", MessageTyp = "File", InboundName = "*", Path = target, KeyRing = "" });
                var grid = page.Controls.Find("gridControlInbox", true).Single();
                var cells = grid.Controls.OfType<DataGridView>().Single();
                System.Drawing.Point PointOn(Func<int, bool> rowHandle) => Enumerable.Range(0, cells.Rows.Count)
                    .Select(i => cells.GetRowDisplayRectangle(i, false))
                    .Select(r => new System.Drawing.Point(r.X + cells.Left + 40, r.Y + cells.Top + 4))
                    .First(pt => rowHandle(view.CalcHitInfo(pt).RowHandle));
                var point = PointOn(handle => handle == view.FocusedRowHandle);
                Call(page, "GridView1_PopupMenuShowing", view, new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs(point));
                var menu = Get<ContextMenuStrip>(page, "contextMenuStrip1");
                var exports = menu.Items.OfType<ToolStripMenuItem>().Where(i => i.Text.Contains("erneut Exportieren")).ToList();
                Assert.Equal(2, exports.Count);
                var refused = Assert.ThrowsAny<FileNotFoundException>(() => exports[0].PerformClick());
                Assert.EndsWith("valtetra.license", refused.FileName);
                menu.Close();
                // A date group's row holds no message: it offers no export.
                Call(page, "GridView1_PopupMenuShowing", view, new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs(PointOn(view.IsGroupRow)));
                Assert.DoesNotContain(menu.Items.OfType<ToolStripMenuItem>(), i => i.Text.Contains("erneut Exportieren"));
                menu.Close();
                Assert.Single(Directory.GetFiles(target));
                view.SelectRow(Handle(view, "FileName", second.FileName));
                Call(page, "GridView1_PopupMenuShowing", view, new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs(point));
                Assert.Contains(menu.Items.OfType<ToolStripMenuItem>(), i => i.Text == "2 markierte Nachrichten erneut ueber 2 Exporte exportieren");
                menu.Close();

                // Delete: the row, its stored row and its file go; mail that arrives later still shows.
                Select(view, second);
                Answering(() => Call(page, "markierteNachrichtLoeschenToolStripMenuItem_Click", page, EventArgs.Empty), Button("Yes"));
                Assert.False(File.Exists(second.FileName));
                Assert.Equal(new[] { first.FileName }, TableInbox.SelectAll().Select(i => i.FileName));
                Assert.Equal(1, view.DataRowCount);
                Receive(folder, "third.ldt", "8000 third result");
                page.ReloadData();
                Assert.Equal(2, view.DataRowCount);
            }
        }
    }
}
