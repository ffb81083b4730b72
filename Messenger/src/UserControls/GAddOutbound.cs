/*
 * Lets the user create, edit and delete export routes and link each one to an import, shown in a
 * grid grouped by that import. The constructor registers five route-type tiles with an
 * InOutControlManager that hosts the chosen editor in panel1, and every editor reports a finished
 * route back through OutboundAdded. OutboundAdded saves the route to OutboundStorage, may split it
 * into several routes, writes its batch file and reloads the grid. The import lookup decides which
 * import is pushed into the hosted editor, both when the selection changes and whenever a new
 * editor is added to panel1. Double-clicking a grid row loads that route back into its editor as a
 * template.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DLLanguage;
using DLLanguage.Properties;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.MessageProcessor;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.Forms;
using Messenger.MyEventArgs;
using Messenger.Storages;
using Messenger.UserControls.GOutbound;
using Interfaces = Messenger.Api.Interfaces;

namespace Messenger.UserControls
{
    public partial class GAddOutbound : ASearchControlClient, IDlTranslateable
    {
        /// <summary>
        /// Holds the tile-to-editor registrations made in the constructor and is used later to find
        /// and show an editor by its way name.
        /// </summary>
        private InOutControlManager _man;
        /// <summary>
        /// Display name of the synthetic first lookup entry; code that reads the lookup compares
        /// against this text to tell it apart from a real import, and maps it to the "*" wildcard.
        /// </summary>
        private const string InboundNameAllImports = "* (Alle Importe)";

        /// <summary>
        /// Placeholder text for the search box that filters the grid set as
        /// SearchControlClientclient below.
        /// </summary>
        public override string SearchNullText => "Suche in Export...";


        /// <summary>
        /// Initializes a new instance of the <see cref="GAddOutbound"/> class.
        /// </summary>
        public GAddOutbound()
        {
            // Translate must run after InitializeComponent, because it overwrites the captions the
            // designer has just set.
            InitializeComponent();
            SuspendLayout();

            //Translate
            Translate();

            // Lets the base search control filter this grid.
            SearchControlClientclient = gridControlOutbound;

            // The manager places the editor for the clicked tile into panel1, which raises
            // panel1_ControlAdded.
            _man = new InOutControlManager(panel1);

            // Each registration pairs a way name with its designer tile and editor;
            // SetOutboundArrayAsTemplate looks editors up by these same names, so they must match
            // the names it derives from a route's Way.
            var newInOutboundControl = new InOutboundControl("PATH", pOutDir, new OutboundPath(), OutboundAdded);
            _man.AddInOutControl(newInOutboundControl);

            newInOutboundControl = new InOutboundControl("EMAIL", pOutMail, new OutboundEmail(), OutboundAdded);
            _man.AddInOutControl(newInOutboundControl);

            // The HTTP entry uses pOutPrinter, the tile that sits above the "HTTP" label in the
            // designer; the printer entry below uses pOutPrint.
            newInOutboundControl = new InOutboundControl("HTTP", pOutPrinter, new OutboundHttp(), OutboundAdded);
            _man.AddInOutControl(newInOutboundControl);

            newInOutboundControl = new InOutboundControl("MOBILE", pOutMobile, new OutboundPathMobile(), OutboundAdded);
            _man.AddInOutControl(newInOutboundControl);

            newInOutboundControl = new InOutboundControl("PRINTER", pOutPrint, new OutboundPrinter(), OutboundAdded);
            _man.AddInOutControl(newInOutboundControl);

            _man.SetExternalUsers(TableExternalUser.GetExternalUsersWithoutOwnAndInternal(false));

            LoadTable();

            // The all-imports entry goes first so it is listed before the stored imports.
            var inbound = new List<BaseInOutboundItem>() { new BaseInOutboundItem() { Name = InboundNameAllImports } };
            inbound.AddRange(InboundStorage.GetInstance().IbArray);

            searchLookUpEdit1.Properties.DataSource = inbound;
            // Clearing the value shows the NullText prompt; searchLookUpEdit1_EditValueChanged
            // returns early on null, so the panels keep their designer visibility.
            searchLookUpEdit1.EditValue = null;

            ResumeLayout(true);
        }

        /// <summary>
        /// Returns true when Institute or Ward holds a comma-separated list; null values count as
        /// no list.
        /// </summary>
        private bool CheckMultipleSenderWards(BaseInOutboundItem item)
        {
            //Mehrere Absender
            if (item.Institute != null && item.Institute.Contains(","))
            {
                return true;
            }
            else if (item.Ward != null && item.Ward.Contains(","))
            {
                return true;
            }
            return false;
        }

            /// <summary>
            /// The new outbound gui is ready to save settings
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OutboundAdded(object sender, MyEventArgs.AddInboundItemEventArgs e)
        {
            

            //just to be sure
            if (e.Item.InboundName.Trim() != "")
            {
                // A route whose Institute or Ward lists several entries can be saved as one route
                // or split into one route per entry.
                if (CheckMultipleSenderWards(e.Item))
                {
                    if (XtraMessageBox.Show("Mehrere Exporte erstellen?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A changed route is replaced by the routes it is split into.
                        if (e.Item.Id != 0) OutboundStorage.GetInstance().RemoveOutbound(e.Item);
                        //Mehrere Absender
                        if (e.Item.Institute != null && e.Item.Institute.Contains(","))
                        {
                            // Example: Institute "A, B" gives the pieces "A" and " B", which are
                            // trimmed, so two routes with Institute "A" and "B" are saved, each
                            // with a fresh OUTBOUNDID and its own batch file; pieces left empty by
                            // ",," are dropped.
                            var split = e.Item.Institute.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var s in split)
                            {
                                // The same item object is changed and passed to AddOutbound on
                                // each pass, and Name is cleared each time.
                                e.Item.Name = "";
                                e.Item.Institute = s.Trim();
                                e.Item.Id = TableNumberpool.GetNextId("OUTBOUNDID");
                                OutboundStorage.GetInstance().AddOutbound(e.Item);
                                // The batch file name is built from the route id; button1_Click
                                // deletes the file by that same name when the route is removed.
                                new BatchInbound().Save($"{MDirectories.BatchOutbound}\\{ e.Item.Id}_batch.xml", "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
                            }

                        }else if (e.Item.Ward != null && e.Item.Ward.Contains(","))
                        {
                            var split = e.Item.Ward.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var s in split)
                            {
                                e.Item.Name = "";
                                e.Item.Ward = s.Trim();
                                e.Item.Id = TableNumberpool.GetNextId("OUTBOUNDID");
                                OutboundStorage.GetInstance().AddOutbound(e.Item);
                                new BatchInbound().Save($"{MDirectories.BatchOutbound}\\{e.Item.Id}_batch.xml", "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
                            }
                        }
                        

                        
                    }
                    else
                    {
                        // Id 0 marks a route that has not been stored yet; it gets a new id and a
                        // batch file, while a stored route is only updated and its batch file is
                        // left alone.
                        if (e.Item.Id == 0)
                        {
                            e.Item.Id = TableNumberpool.GetNextId("OUTBOUNDID");
                            OutboundStorage.GetInstance().AddOutbound(e.Item);
                            new BatchInbound().Save($"{MDirectories.BatchOutbound}\\{e.Item.Id}_batch.xml", "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
                        }
                        else
                        {

                            OutboundStorage.GetInstance().UpdateOutbound(e.Item);
                        }
                    }
                }
                else
                {
                    if (e.Item.Id == 0)
                    {
                        e.Item.Id = TableNumberpool.GetNextId("OUTBOUNDID");
                        OutboundStorage.GetInstance().AddOutbound(e.Item);
                        new BatchInbound().Save($"{MDirectories.BatchOutbound}\\{e.Item.Id}_batch.xml", "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
                    }
                    else
                    {

                        OutboundStorage.GetInstance().UpdateOutbound(e.Item);
                    }
                }
                // Only editors that implement IUserControlWb have their fields cleared after a
                // save.
                if (sender is IUserControlWb)
                {
                    (sender as IUserControlWb).ClearInputFields();
                }
                
                LoadTable();
                // Pushes the selected import into the editor again, since its fields were just
                // cleared.
                SetInboundToControl();
            }
            else
            {
                // Reached when the route has no import name, which is blank or only whitespace.
                XtraMessageBox.Show(Resources.PLEASE_SELECT_VALID_INBOUND, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Loads the table to the view
        /// </summary>
        private void LoadTable()
        {
            // from liste to datasource itself
            GuiTools.Outbound2DevXPressDataGrid(OutboundStorage.GetInstance().IbArray, gridControlOutbound);
            // The grid view is grouped by InboundName, so groups are expanded after each reload to
            // keep every route row visible.
            gridViewInBound.ExpandAllGroups();
        }


        /// <summary>
        /// Handles the Click event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // The confirmation text describes only the first selected row, but every selected row
            // is deleted.
            int[] selectedRowHandles = gridViewInBound.GetSelectedRows();
            if (selectedRowHandles.Length == 0) return;

            var curRow = (BaseInOutboundItem)gridViewInBound.GetRow(selectedRowHandles[0]);

            var message = new StringBuilder();
            message.AppendLine("Möchten Sie den gewählten Export wirklich löschen?");
            message.AppendLine($"ID: {curRow.Id}");
            message.AppendLine("Verknüpfter Import: \"" + curRow.InboundName + "\"");

            var que = new MpExportQue();
            // Counts files still waiting in the export queue for this route, so the warning can
            // mention them before they are deleted.
            var fileCount = que.GetFileCount(curRow);
            if (fileCount > 0)
            {
                message.AppendLine();
                message.AppendLine(string.Format("Vorsicht: Es {0} sich noch {1} {2} in der Warteschlange", ValteTra.Core.Extensions.Pluralize("befinde", "t", "n", fileCount), fileCount, ValteTra.Core.Extensions.Pluralize("Datei", "en", fileCount)));
            }

            if (XtraMessageBox.Show(message.ToString(), "Warnung", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Selected rows are read again after the dialog and resolved to items before the
                // first removal, so the deletion loop works on items rather than on row handles.
                int[] selectedRows = gridViewInBound.GetSelectedRows();
                var rows = new ArrayList();

                for (var i = 0; i < selectedRows.Length; i++)
                {
                    rows.Add(gridViewInBound.GetRow(selectedRows[i]));
                }

                foreach (BaseInOutboundItem item in rows)
                {
                    OutboundStorage.GetInstance().RemoveOutbound(item);
                    // Deletes the route, then its queued files, then its batch file, found by the
                    // id-based name used when the route was saved.
                    que.DeleteAll(item);
                    if (File.Exists($"{MDirectories.BatchOutbound}\\{item.Id}_batch.xml"))
                    {
                        File.Delete($"{MDirectories.BatchOutbound}\\{item.Id}_batch.xml");
                    }

                }
                LoadTable();
            }

        }

        /// <summary>
        /// Decides which import the hosted editor should use and hands it over, falling back to a
        /// wildcard item named "*" when nothing or the all-imports entry is selected.
        /// </summary>
        private void SetInboundToControl()
        {
            var inbound = new BaseInOutboundItem() { Name = "*" };

            // The exact type check rejects a value that is not a BaseInOutboundItem, such as the
            // designer's initial prompt string.
            if (searchLookUpEdit1.EditValue != null &&
                searchLookUpEdit1.EditValue.GetType() == typeof(BaseInOutboundItem) &&
                !((BaseInOutboundItem)searchLookUpEdit1.EditValue).Name.Equals(InboundNameAllImports))
                inbound = (BaseInOutboundItem)searchLookUpEdit1.EditValue;

            // Only the first control in panel1 is checked, and only if it implements
            // IOutboundToGui.
            if (panel1.Controls.Count > 0 && panel1.Controls[0].GetType().GetInterfaces().Contains(typeof(IOutboundToGui)))
            {
                ((IOutboundToGui)panel1.Controls[0]).Inbound = inbound;
            }
        }

        /// <summary>
        /// Runs when the manager places an editor into panel1, so a newly shown editor starts with
        /// the selected import.
        /// </summary>
        private void panel1_ControlAdded(object sender, ControlEventArgs e)
        {
            SetInboundToControl();
        }

        /// <summary>
        /// Loads a stored route into the matching editor: it selects the route's import in the
        /// lookup, shows the editor for the route's way and fills that editor from the route.
        /// </summary>
        public void SetOutboundArrayAsTemplate(BaseInOutboundItem inbound)
        {
            //Set the requested inbound
            var ibItems = searchLookUpEdit1.Properties.DataSource as List<BaseInOutboundItem>;
            // A route stored with InboundName "*" selects the all-imports entry; if no entry
            // matches, the lookup keeps its current value.
            var ibItem = ibItems?.FirstOrDefault(item =>
                item.Name == inbound.InboundName
                || inbound.InboundName == "*" && item.Name == InboundNameAllImports);
            if (ibItem != null)
            {
                searchLookUpEdit1.EditValue = ibItem;
            }

            //Select the right user control
            var way = inbound.Way == "PATH" && inbound.MessageTyp == "DL-Webserver-Mobile" ? "MOBILE" : inbound.Way;
            var wayControl = _man.GetControlByName(way);
            if (wayControl != null)
            {
                //Show the right User Control
                _man.pInOut_Click(wayControl.Button, null);

                //And push the array to gui
                IOutboundToGui outboundGui = null;
                // Each cast names the editor type registered for that way in the constructor; a
                // way with no case leaves outboundGui null and the editor is not filled.
                switch (way.ToUpperInvariant())
                {
                    case "HTTP":
                        outboundGui = (OutboundHttp)wayControl.ViewControl;
                        break;
                    case "PATH":
                        outboundGui = (OutboundPath)wayControl.ViewControl;
                        break;
                    case "MOBILE":
                        outboundGui = (OutboundPathMobile)wayControl.ViewControl;
                        break;
                    case "EMAIL":
                        outboundGui = (OutboundEmail)wayControl.ViewControl;
                        break;
                    case "PRINTER":
                        outboundGui = (OutboundPrinter)wayControl.ViewControl;
                        break;
                }
                outboundGui?.OutboundToGui(inbound);
            }

        }




        /// <summary>
        /// Replaces the designer captions with localized resource strings; the ID caption stays
        /// literal.
        /// </summary>
        public void Translate()
        {
            //Resource
            InboundName.Caption = Resources.WORD_INBOUNDNAME;
            MessageTyp.Caption = Resources.WORD_MESSAGETYPE;
            Server.Caption = Resources.WORD_SERVER;
            Port.Caption = Resources.WORD_PORT;
            Username.Caption = Resources.WORD_USERNAME;
            Password.Caption = Resources.WORD_PASSWORD;
            Institute.Caption = Resources.WORD_INSTITUTE;
            Ward.Caption = Resources.WORD_WARDSHORT;
            Path.Caption = Resources.WORD_PATH;
            Printer.Caption = Resources.WORD_PRINTER;
            ID.Caption = "ID";
            KeyRing.Caption = Resources.WORD_KEYRING;
            Way.Caption = Resources.WORD_WAY;
            
            //buttons
            button1.Text = Resources.DELETE_SELECTED_ITEMS;
            //Gridview
            gridViewInBound.GroupPanelText = Resources.GROUP_WITH_COLUMN;

        }

        private void gridControlOutbound_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens on an empty grid; with rows but no selection the user is asked to
            // select one, and otherwise the first selected row is used.
            if (gridViewInBound.RowCount > 0)
            {
                if (gridViewInBound.SelectedRowsCount > 0)
                {

                    int[] selectedRowHandles = gridViewInBound.GetSelectedRows();
                    var curRow = (BaseInOutboundItem)gridViewInBound.GetRow(selectedRowHandles[0]);

                    //Send the array as template to the controls
                    SetOutboundArrayAsTemplate(curRow);
                }
                else
                {
                    XtraMessageBox.Show("Bitte selektieren Sie einen Eintrag");
                }
            }
        }

        /// <summary>
        /// Adds the EXPORT_CONNECTED text before the import name on group rows of the InboundName
        /// grouping; other group rows keep their default text.
        /// </summary>
        private void gridViewInBound_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            if (info == null) return;
            if (info.Column == InboundName)
            {
                info.GroupText = Resources.EXPORT_CONNECTED + ": " + info.GroupValueText;
            }
        }

        /// <summary>
        /// Uses the focused row rather than the selection, and opens the NewSender dialog for it
        /// modally.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var curItem = (BaseInOutboundItem)gridViewInBound.GetFocusedRow();
            if (curItem != null)
            {
                var form = new NewSender(curItem);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the mailbox picture only for a real import whose FillInbox reads "TRUE" in any
        /// letter case; the all-imports entry, any other FillInbox value or a value that is not a
        /// BaseInOutboundItem shows the plain export picture.
        /// </summary>
        private void searchLookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (searchLookUpEdit1.EditValue == null) return;
            if (searchLookUpEdit1.EditValue.GetType() == typeof(BaseInOutboundItem))
            {

                if ((((BaseInOutboundItem)searchLookUpEdit1.EditValue).Name.Equals(InboundNameAllImports) == false
                    && ((BaseInOutboundItem)searchLookUpEdit1.EditValue).FillInbox.ToUpperInvariant() == "TRUE"))
                {
                    panelNoInbox.Visible = false;
                    panelWithInbox.Visible = true;
                }
                else
                {
                    panelNoInbox.Visible = true;
                    panelWithInbox.Visible = false;
                }
            }
            else
            {
                panelNoInbox.Visible = true;
                panelWithInbox.Visible = false;
            }

            // The hosted editor gets the new import even when only the panels changed.
            SetInboundToControl();
        }



    }
}
