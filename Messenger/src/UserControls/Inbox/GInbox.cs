/*
 * Shows inbox messages in a grouped, multi-select grid bound to an observable collection, which
 * ReloadData fills from InboxStorage with only the items whose Id is not yet present. Row styling
 * makes unread rows bold and colours rows red when Priority is "N" or IsPato is set, and group
 * captions are swapped for localized words while they are drawn. A double-click opens the last
 * selected message in a viewer and marks it read in storage, table and grid. A right-click
 * rebuilds the export-again entries below a tagged separator; each entry carries outbound routes
 * whose Tag holds file names, and OnExportAgain runs those routes and sums up the results.
 * MouseDown, MouseMove and MouseUp share two row-handle fields to select a dragged range, and the
 * context menu also deletes or saves the selected messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.DataProcessing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DLLanguage;
using ValteTra.Core;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Common.FolderBrowser;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.MessageProcessor;
using ValteTra.Core.MessageProcessor.Export;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.Forms;
using Messenger.Properties;
using LanguageResources = DLLanguage.Properties.Resources;

namespace Messenger.UserControls.Inbox
{
    public partial class GInbox : ASearchControlClient, IDlTranslateable
    {
        /// <summary>
        /// Built on the FileName field; ReloadData calls SaveViewInfo before it changes the bound
        /// collection and LoadViewInfo after it.
        /// </summary>
        private readonly GridViewRefreshHelper _refreshHelper;
        /// <summary>
        /// Data source of the grid. ReloadData only appends to it and the delete handler only
        /// removes from it, so rows already shown keep their objects.
        /// </summary>
        private readonly ObservableCollection<InboxItem> _inboxItems;
        /// <summary>
        /// Tag of the separator that starts the dynamic export entries; CleanMenuItems removes that
        /// separator and every item after it, so designer items placed before it stay.
        /// </summary>
        private const string CustomMenuItemTag = "EXPORT";

        /// <summary>
        /// Row under the pointer at button-down; it is -1 before the first press and after MouseUp,
        /// and SelectRows then does nothing.
        /// </summary>
        private int _startRowHandle = -1;
        /// <summary>
        /// Last row seen by MouseMove, so moving within one row does not reselect the range again.
        /// </summary>
        private int _currentRowHandle = -1;

        public override string SearchNullText => "Suche in Postfach...";

        /// <summary>
        /// InitializeComponent must run first: Translate and the lines below use the columns and
        /// the view that it creates.
        /// </summary>
        public GInbox()
        {
            InitializeComponent();
            Translate();

            gridView1.RowStyle += gridView1_RowStyle;

            _inboxItems = new ObservableCollection<InboxItem>();

            // Keeps the focused row in place when ReloadData or a delete changes the collection.
            gridView1.Columns.View.OptionsBehavior.KeepFocusedRowOnUpdate = true;
            gridControlInbox.AllowRestoreSelectionAndFocusedRow = DefaultBoolean.True;
            gridControlInbox.DataSource = _inboxItems;

            gridView1.CollapseAllGroups();
            gridView1.ExpandGroupRow(-1);
            _refreshHelper = new GridViewRefreshHelper(gridView1, "FileName");

            SearchControlClientclient = gridControlInbox;
        }

        /// <summary>
        /// Runs for each row being drawn. A negative handle is a group row and is skipped. The bool
        /// casts throw if a cell is null or not a bool; the empty catch then leaves that row's
        /// default look. The single | evaluates both operands. Example: Readed false with Priority
        /// "N" gives a bold red row, while Readed true, IsPato false and any other priority leave
        /// it unchanged.
        /// </summary>
        private static void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (e.RowHandle < 0) return;
                if (view == null) return;

                var readed = (bool) view.GetRowCellValue(e.RowHandle, view.Columns["Readed"]);
                var isPato = (bool) view.GetRowCellValue(e.RowHandle, view.Columns["IsPato"]);
                var prio = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Priority"]);
                if (!readed)
                {
                    var font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.Font = font;
                }

                if (prio == "N" | isPato)
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only adds rows, so items gone from InboundArray stay until they are deleted through the
        /// menu. The query is deferred, so the Id check runs when AddRange enumerates it, after
        /// SaveViewInfo. Example: grid Ids 1 and 2 with storage Ids 1, 2 and 3 adds only 3.
        /// </summary>
        public void ReloadData()
        {
            var newItems = InboxStorage.Instance.InboundArray.ToList()
                .Where(p => _inboxItems.All(q => p.Id != q.Id));

            _refreshHelper.SaveViewInfo();

            _inboxItems.AddRange(newItems);

            _refreshHelper.LoadViewInfo();
        }

        /// <summary>
        /// Acts on the last handle that GetSelectedRows returns, which need not be the row that was
        /// double-clicked.
        /// </summary>
        private void gridControlInbox_DoubleClick(object sender, EventArgs e)
        {
            var selectedRows = gridView1.GetSelectedRows();
            var builder = new StringBuilder();
            var lastSelectedRow = -1;
            foreach (var rowHandle in selectedRows)
            {
                builder.Append(rowHandle);
                lastSelectedRow = rowHandle;
            }

            // lastSelectedRow ends as the last handle returned by GetSelectedRows. It stays -1 when
            // nothing is selected.
            if (lastSelectedRow < 0) return;

            // fileName,subject
            var filename = gridView1.GetRowCellValue(lastSelectedRow, "FileName");
            var subject = gridView1.GetRowCellValue(lastSelectedRow, "Subject");

            // A row without a file name opens no viewer and changes no read state.
            if (filename == null || filename.ToString() == "") return;

            InboxItem messageInbox = null;

            // Matching is by file name, and the loop keeps the last match if several items share
            // one. With no match the viewer still opens, but the read state is left alone.
            foreach (var inboxitem in InboxStorage.Instance.InboundArray)
            {
                if (inboxitem.FileName == (string) filename) messageInbox = inboxitem;
            }

            if (messageInbox != null)
            {
                // Read state is set in memory, in the table and in both grid cells; once Readed is
                // true, RowStyle stops making the row bold.
                messageInbox.Readed = true;

                TableInbox.UpdateReaded(messageInbox.Readed, messageInbox.FileName);

                gridView1.SetRowCellValue(lastSelectedRow, "Image", Resources.mail_open);

                gridView1.SetRowCellValue(lastSelectedRow, "Readed", true);
            }

            var viewer = new FileViewer(filename.ToString(), subject.ToString());
            viewer.ShowDialog();
        }

        /// <summary>
        /// Unselects any group row as soon as it is selected, so the selection keeps only message
        /// rows.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (gridView1.IsGroupRow(e.ControllerRow)) gridView1.UnselectRow(e.ControllerRow);
        }

        /// <summary>
        /// Overwrites the designer captions of four columns and the group panel text with strings
        /// from the language resources.
        /// </summary>
        public void Translate()
        {
            gridColumn1.Caption = LanguageResources.WORD_INDATE;
            Priority.Caption = LanguageResources.WORD_PRIORITY;
            FileName.Caption = LanguageResources.WORD_FILENAME;
            Subject.Caption = LanguageResources.WORD_SUBJECT;
            gridView1.GroupPanelText = LanguageResources.GROUP_WITH_COLUMN;
        }

        /// <summary>
        /// Group captions come from the date-range grouping and the "({0} items)" summary, in
        /// English or German. The plural words are replaced before the singular ones; in the other
        /// order, "items" would keep a trailing "s" after "item" was replaced. Example: "(5 items)"
        /// becomes "(5 " plus WORD_MESSAGES plus ")".
        /// </summary>
        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            var info = e.Info as GridGroupRowInfo;
            if (info == null) return;

            info.GroupText = info.GroupText.Replace("Today", LanguageResources.WORD_TODAY);
            info.GroupText = info.GroupText.Replace("Heute", LanguageResources.WORD_TODAY);

            info.GroupText = info.GroupText.Replace("Yesterday", LanguageResources.WORD_YESTERDAY);
            info.GroupText = info.GroupText.Replace("Gestern", LanguageResources.WORD_YESTERDAY);

            info.GroupText = info.GroupText.Replace("Last Week", LanguageResources.WORD_LASTWEEK);
            info.GroupText = info.GroupText.Replace("Letzte Woche", LanguageResources.WORD_LASTWEEK);

            info.GroupText = info.GroupText.Replace("Two Weeks Ago", String.Format(LanguageResources.WORD_XWEEKSAGO, 2));
            info.GroupText = info.GroupText.Replace("Three Weeks Ago", String.Format(LanguageResources.WORD_XWEEKSAGO, 3));

            info.GroupText = info.GroupText.Replace("Last Month", LanguageResources.WORD_LASTMONTH);
            info.GroupText = info.GroupText.Replace("Older", LanguageResources.WORD_OLDER);

            info.GroupText = info.GroupText.Replace("items", LanguageResources.WORD_MESSAGES);
            info.GroupText = info.GroupText.Replace("Nachrichten", LanguageResources.WORD_MESSAGES);

            info.GroupText = info.GroupText.Replace("item", LanguageResources.WORD_MESSAGE);
            info.GroupText = info.GroupText.Replace("Nachricht", LanguageResources.WORD_MESSAGE);
        }

        /// <summary>
        /// The menu is rebuilt on every right-click over a row, before it is shown at the click
        /// point; a click outside any row shows nothing.
        /// </summary>
        private void GridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var view = (GridView) sender;
            var hitInfo = view.CalcHitInfo(e.Point);
            if (!hitInfo.InRow) return;

            CreateMenuItemsForOutbound(view, hitInfo);

            contextMenuStrip1.Show(view.GridControl, e.Point);
        }

        /// <summary>
        /// CleanMenuItems runs first so that entries from an earlier right-click do not pile up.
        /// The new separator gets the tag so that the next clean finds it.
        /// </summary>
        private void CreateMenuItemsForOutbound(GridView view, GridHitInfo hitInfo)
        {
            CleanMenuItems();

            var separatorIndex = contextMenuStrip1.Items.Add(new ToolStripSeparator());
            contextMenuStrip1.Items[separatorIndex].Tag = CustomMenuItemTag;

            var items = GetSelectedItems();

            // With more than one message selected, a single entry covers every matching route. Its
            // Tag is the whole route list, which OnExportAgain handles in its IEnumerable case.
            if (items.Count > 1)
            {
                var distinctInboundNames = items.Select(p => p.InboundName).Distinct();
                var outboundItems = TableOutbound
                    .SelectAll<OutboundItem>(p => distinctInboundNames.Contains(p.Inboundname) || p.Inboundname == "*").ToList();

                // Each outbound item's Tag gets the file names of only those selected messages
                // that share its inbound name (a route for "*" gets all of them). OnExportAgain
                // later reads this Tag. Example: 3
                // selected messages, 2 from inbound A and 1 from B, give export A two files and
                // export B one.
                outboundItems.ForEach(x => x.Tag = items.Where(p => x.InboundName == "*" || p.InboundName == x.InboundName).Select(p => p.FileName).ToArray());

                var builder = new StringBuilder();
                builder.Append($"{items.Count} markierte {"Nachricht".Pluralize("en", items.Count)} erneut ueber {outboundItems.Count} {"Export".Pluralize("e", outboundItems.Count)} exportieren");

                // With no matching route the entry is still added, with a null image from
                // FirstOrDefault.
                var newItem = contextMenuStrip1.Items
                    .Add(builder.ToString(), outboundItems.FirstOrDefault()?.WayImage, OnExportAgain);

                newItem.Tag = outboundItems;
            }
            else
            {
                // With one row or none selected, the entries refer to the right-clicked row, not
                // the selection. That row is focused so it is the one the user sees acted on. A
                // group row holds no message, so it gets no entries.
                if (view.IsGroupRow(hitInfo.RowHandle)) return;
                view.FocusedRowHandle = hitInfo.RowHandle;
                // Routes for the row's own inbound name and the "*" routes each get their own
                // entry. Each route's Tag holds just this row's file name, and the menu entry's
                // Tag holds the route.
                var outboundItemsFound = TableOutbound.SelectByInboundName(((InboxItem) gridView1.GetRow(hitInfo.RowHandle)).InboundName);
                var outboundItemsAll = TableOutbound.SelectByInboundName("*");

                outboundItemsFound.ForEach(x =>
                {
                    var builder = new StringBuilder();
                    builder.Append("markierte " + "Nachricht".Pluralize("en", 1) + " erneut Exportieren: " + x.Description);

                    var newItem = contextMenuStrip1.Items
                        .Add(builder.ToString(), x.WayImage, OnExportAgain);

                    x.Tag = new[] {((InboxItem) gridView1.GetRow(hitInfo.RowHandle)).FileName};
                    newItem.Tag = x;
                });
                outboundItemsAll.ForEach(x =>
                {
                    var builder = new StringBuilder();
                    builder.Append("markierte " + "Nachricht".Pluralize("en", 1) + " erneut Exportieren: " + x.Description);
                    
                    var newItem = contextMenuStrip1.Items
                        .Add(builder.ToString(), x.WayImage, OnExportAgain);

                    x.Tag = new[] {((InboxItem) gridView1.GetRow(hitInfo.RowHandle)).FileName};
                    newItem.Tag = x;
                });
            }
        }

        /// <summary>
        /// The Tag is either one route, from the single-row menu, or a route list, from the
        /// multi-row menu. Any other Tag ends the method without exporting.
        /// </summary>
        private void OnExportAgain(object sender, EventArgs eventArgs)
        {
            IList<BaseInOutboundItem> outboundItems = new List<BaseInOutboundItem>();

            var selectedItem = (sender as ToolStripItem)?.Tag;            

            switch (selectedItem)
            {
                case BaseInOutboundItem outboundItem:
                    outboundItems.Add(outboundItem);
                    break;

                case IEnumerable<BaseInOutboundItem> outboundItemsList:
                    outboundItems.AddRange(outboundItemsList);
                    break;

                default:
                    return;
            }

            var errorMessages = new List<string>();
            var successMessages = new List<string>();
            var queueMessages = new List<string>();
            var stayQueueMessages = new List<string>();

            // Each file of each route is loaded and exported on its own, with license and config
            // loaded fresh for every call and the temporary export queue turned off. The returned
            // status picks the list that receives the file's line; any other status adds nothing.
            outboundItems.ForEach(outboundItem =>
            {
                if (null == outboundItem)
                {
                    errorMessages.Add($"Mindestens ein Export konnte nicht gefunden werden");
                }
                else
                {
                    var fileNames = outboundItem.Tag as string[];

                    // This return leaves only the lambda for this route, so a route without a
                    // string[] Tag is skipped and the other routes still run.
                    if (null == fileNames)
                        return;

                    foreach (var fileName in fileNames)
                    {
                        var fileList = FileList.Load(fileName);

                        switch (MpExport.Create(outboundItem).Execute(DlLizenz.Load(false),
                            DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId), outboundItem, fileList,
                            new TmpExportQueArgument()
                            {
                                ExecuteTmpExportQue = false,
                                TmpExportQueFileName = ""
                            }))
                        {
                            case EnumExportReturnStatus.Error:
                                errorMessages.Add($"Datei \'{fileList.name}\' konnte nicht exportiert werden, bitte ueberpruefen Sie das Fehlerprotokoll");
                                break;

                            case EnumExportReturnStatus.Success:
                                successMessages.Add($"Datei \'{fileList.name}\' erfolgreich exportiert");
                                break;

                            case EnumExportReturnStatus.Queue:
                                queueMessages.Add($"Datei \'{fileList.name}\' in die Warteschlange verschoben");
                                break;

                            case EnumExportReturnStatus.StayQueue:
                                stayQueueMessages.Add($"Datei \'{fileList.name}\' bleibt weiterhin in der Warteschlange");
                                break;
                        }
                    }
                }
            });

            // Groups are listed in this order, and a group with no lines is left out. A blank line
            // separates groups, and no box is shown when all are empty. Example: one error and two
            // successes give "Fehler:" with one line, a blank line, then "Erfolgreich:" with two
            // lines.
            var messages = new[]
            {
                new {Title = "Fehler", Messages = errorMessages},
                new {Title = "Erfolgreich", Messages = successMessages},
                new {Title = "Warteschlange", Messages = queueMessages},
                new {Title = "Bereits in Warteschlange vorhanden", Messages = stayQueueMessages},
            };

            var builder = new StringBuilder();

            foreach (var group in messages)
            {
                if (!group.Messages.Any())
                    continue;

                if (builder.Length > 0)
                    builder.AppendLine("");

                builder.AppendLine($"{group.Title}:");
                builder.AppendLine(String.Join(Environment.NewLine, group.Messages));
            }

            if (builder.Length > 0)
                XtraMessageBox.Show(builder.ToString());
        }
        
        /// <summary>
        /// Items are gathered first and removed afterwards, because removing them inside the
        /// foreach would change the collection being enumerated. Before the first tagged separator
        /// exists, nothing is removed.
        /// </summary>
        private void CleanMenuItems()
        {
            var markedToRemove = new List<ToolStripItem>();
            var removeFromHere = false;

            foreach (ToolStripItem menuItem in contextMenuStrip1.Items)
            {
                if (menuItem is ToolStripSeparator separator)
                {
                    var tag = separator.Tag as string;

                    if (tag != null && tag == CustomMenuItemTag)
                        removeFromHere = true;
                }

                if (removeFromHere)
                    markedToRemove.Add(menuItem);
            }

            markedToRemove.ForEach(x => contextMenuStrip1.Items.Remove(x));
        }

        private void markierteNachrichtLoeschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();

            // The handles are read before ClearSelection below, which would leave none to read.
            int[] selectedRows = gridView1.GetSelectedRows();

            try
            {
                var itemsToRemove = new List<InboxItem>();

                if (XtraMessageBox.Show(
                        @"Sind Sie sicher das Sie die selektierten Eintraege loeschen moechten?",
                        LanguageResources.WORD_WARNING, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    splashScreenManager1.ShowWaitForm();
                    gridView1.ClearSelection();
                    // Group rows are skipped, so only message rows are deleted from storage.
                    foreach (var rowHandle in selectedRows)
                    {
                        if (gridView1.IsGroupRow(rowHandle))
                            gridView1.UnselectRow(rowHandle);
                        else
                            itemsToRemove.Add((InboxItem) gridView1.GetRow(rowHandle));
                    }

                    var processed = 0;
                    foreach (var item in itemsToRemove)
                    {
                        // The post-increment makes the test true for processed values 0, 10, 20
                        // and so on. Example: 25 items call DoEvents before items 1, 11 and 21,
                        // three times in all.
                        if (processed++ % 10 == 0)
                            Application.DoEvents();

                        InboxStorage.Instance.RemoveInboxItem(item);
                    }

                    // After deleting, the removed items leave the bound collection and the groups
                    // are refreshed from it.
                    itemsToRemove.ForEach(x => _inboxItems.Remove(x));
                    gridView1.ExpandGroupRow(-1);
                    gridView1.RefreshData();
                }
            }
            catch (Exception)
            {
            }

            // Runs after the catch as well, so an exception during deletion still closes the wait
            // form. A "No" answer never opens it.
            if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// Any negative handle, meaning no row or a group row, leaves the selection unchanged.
        /// Between BeginSelection and EndSelection, the clear and the range select are applied as
        /// one change.
        /// </summary>
        private static void SelectRows(GridView view, int startRow, int endRow)
        {
            if (startRow <= -1 || endRow <= -1) return;

            view.BeginSelection();
            view.ClearSelection();
            view.SelectRange(startRow, endRow);
            view.EndSelection();
        }

        private static int GetRowAt(GridView view, int x, int y)
        {
            var hitInfo = view.CalcHitInfo(new Point(x, y));
            return hitInfo.RowHandle;
        }

        /// <summary>
        /// The start row is recorded for every button-down; a press outside any row yields a
        /// negative handle, so the drag selects nothing.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            _startRowHandle = GetRowAt(sender as GridView, e.X, e.Y);
        }

        /// <summary>
        /// Fires with or without a pressed button. Example: a press on row 2 and a move over rows
        /// 3, 4 and 5 reselects 2 to 3, 2 to 4 and 2 to 5. After MouseUp the start is -1, so
        /// hovering selects nothing.
        /// </summary>
        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            var curRowHandle = GetRowAt(sender as GridView, e.X, e.Y);
            if (_currentRowHandle == curRowHandle) return;
            _currentRowHandle = curRowHandle;
            SelectRows(sender as GridView, _startRowHandle, _currentRowHandle);
        }

        /// <summary>
        /// Resetting both fields ends the drag, and the next move over the same row counts as a
        /// change.
        /// </summary>
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            _startRowHandle = -1;
            _currentRowHandle = -1;
        }

        /// <summary>
        /// Only a cell holding a Bitmap whose pixel at (3,3) has exactly this RGB goes on; text
        /// cells and other images return here.
        /// </summary>
        private void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            var bitmap = e.CellValue as Bitmap;
            if (bitmap == null) return;
            var pixel = bitmap.GetPixel(3, 3);
            if (pixel.R != 189 || pixel.G != 18 || pixel.B != 32) return;

            var filename = gridView1.GetRowCellValue(e.RowHandle, "FileName").ToString();
            var fileList = FileList.Load(filename);

            // The content is split on carriage returns with empty pieces dropped. Lines that
            // start, after trimming, with MSH, PID, PV1 or ORC are kept untrimmed and each ends in
            // "\r". Example: "MSH|a\rPID|b\rOBX|c" gives "MSH|a\rPID|b\r", which overwrites the
            // same temp file with the system default encoding.
            var splitter = new[] {"\r"};
            var lines = fileList.content.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

            var builder = new StringBuilder();

            foreach (var line in lines)
            {
                if (line.Trim().StartsWith("MSH", StringComparison.Ordinal) ||
                    line.Trim().StartsWith("PID", StringComparison.Ordinal) ||
                    line.Trim().StartsWith("PV1", StringComparison.Ordinal) ||
                    line.Trim().StartsWith("ORC", StringComparison.Ordinal))
                    builder.AppendFormat("{0}\r", line);
            }

            System.IO.File.WriteAllText(MDirectories.Tmp + "\\viewOrder.hl7", builder.ToString(),
                Encoding.Default);
        }

        /// <summary>
        /// An exception while collecting or saving is swallowed here; SaveFiles logs failures of
        /// single files itself.
        /// </summary>
        private void markierteNachrichtenSpeichernUnterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFiles(GetSelectedFiles());
            }
            catch (Exception)
            {               
            }
        }

        /// <summary>
        /// As a side effect this unselects any group row it meets. Message rows are returned in the
        /// order of GetSelectedRows.
        /// </summary>
        private List<InboxItem> GetSelectedItems()
        {
            // get selected rows
            int[] selectedRows = gridView1.GetSelectedRows();
            var records = new List<InboxItem>();
            foreach (var rowHandle in selectedRows)
            {
                if (gridView1.IsGroupRow(rowHandle))
                    gridView1.UnselectRow(rowHandle);
                else
                    records.Add((InboxItem) gridView1.GetRow(rowHandle));
            }

            return records;
        }

        private IEnumerable<string> GetSelectedFiles()
        {
            var filenamesFromSelectedRows = new List<string>();

            GetSelectedItems().ForEach(x => { filenamesFromSelectedRows.Add(x.FileName); });
            // Reversed, so files are saved from the last selected handle back to the first.
            filenamesFromSelectedRows.Reverse();

            return filenamesFromSelectedRows;
        }

        /// <summary>
        /// A cancelled folder dialog saves nothing. Both questions are asked once before any file
        /// is saved, and their answers apply to every file.
        /// </summary>
        private static void SaveFiles(IEnumerable<string> filenamesFromSelectedRows)
        {
            var folderBrowserDialog = new FolderSelectDialog();
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;

            var resultOverrideFiles = XtraMessageBox.Show(
                @"Moechten Sie bereits vorhandene Dateien ueberschreiben?",
                LanguageResources.WORD_WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            var resultUseEncryptedOrigin = XtraMessageBox.Show(
                @"Moechten Sie, wenn vorhanden, die verschluesselte Originaldatei verwenden?",
                LanguageResources.WORD_WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Question);


            var overrideFiles = resultOverrideFiles == DialogResult.Yes;
            var useEncryptedOrigin = resultUseEncryptedOrigin == DialogResult.Yes;
            
            foreach (var filenameFromSelectedRow in filenamesFromSelectedRows)
            {
                try
                {
                    var fileList = FileList.Load(filenameFromSelectedRow);
                    // The target name comes from the loaded FileList, not from the grid. A file
                    // that fails is logged with its stack trace and the loop goes on to the next
                    // one.
                    fileList.SaveAsFile(folderBrowserDialog.SelectedPath + "\\" + fileList.name, useEncryptedOrigin, overrideFiles);
                }
                catch (Exception e)
                {
                    LogSingleton.Instance.Error("can't save file:\n" + e.StackTrace, LogModule.ModIm);
                }
            }
        }
    }
}
