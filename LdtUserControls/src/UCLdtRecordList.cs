/*
 * Lists the records of an LDT file in a read-only grid, reports the selected record to subscribers
 * and can offer a context menu for hiding and showing columns. Assigning LdtFile runs Populate,
 * which first calls Clear to reset the caption, unbind the grid and strip column menu entries
 * added earlier. Populate then binds LdtRecords and rebuilds those entries from the generated
 * columns. Menu entries are tied to columns only through their Name, which is the prefix
 * ColumnsDisplay_ plus the column name; the check handler and Clear both rely on this. Selection
 * changes raise ehLdtRecordSelectionChanged with the record or with null.
 */
using System;
using System.Windows.Forms;
using LdtClasses;

namespace LdtUserControls
{
    /// <summary>
    /// Combined user-controls to display list of LDT-Records
    /// </summary>
    public partial class UCLdtRecordList : UserControl
    {
        /// <summary>
        /// handler for selection-change events
        /// </summary>
        public event EventHandler<LdtEventArgsRecordSelectionChanged> ehLdtRecordSelectionChanged;
        private LdtFile m_LdtFile;
        /// <summary>
        /// Read by Clear and Populate; set it before assigning LdtFile so the column menu is built
        /// on that rebind.
        /// </summary>
        private bool m_bAllowUserToSelectColumns;
        /// <summary>
        /// True when Populate created the context menu itself, so Clear can drop the whole strip;
        /// false when entries were appended to a menu the grid already had, which Clear then
        /// removes item by item.
        /// </summary>
        private bool m_bIsOnlyColumnsDisplayContextMemu;

        /// <summary>
        /// Constroctor
        /// </summary>
        public UCLdtRecordList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Display as entry list
        /// </summary>
        public LdtFile LdtFile
        {
            get
            {
                return m_LdtFile;
            }
            set
            {
                m_LdtFile = value;
                Populate();
            }
        }

        /// <summary>
        /// Allow user to select columns to be displayed
        /// </summary>
        public bool AllowUserToSelectColumns
        {
            get
            {
                return m_bAllowUserToSelectColumns;
            }
            set
            {
                m_bAllowUserToSelectColumns = value;
            }
        }

        /// <summary>
        /// Clear all entries on display controls
        /// </summary>
        public void Clear()
        {
            // Caption for the empty state; Populate overwrites it when a file is present.
            groupBoxRecordList.Text = string.Format("Enthaltene Datensätze: {0}", 0);
            dataGridViewRecords.DataSource = null;

            if (m_bAllowUserToSelectColumns == true)
            {
                // add Context-Menu
                ContextMenuStrip contextMenuStrip = dataGridViewRecords.ContextMenuStrip;
                if (contextMenuStrip != null)
                {
                    // A menu created by Populate holds only column entries, so it is emptied and
                    // detached rather than searched.
                    if (m_bIsOnlyColumnsDisplayContextMemu == true)
                    {
                        contextMenuStrip.Items.Clear();
                        dataGridViewRecords.ContextMenuStrip = null;
                    }
                    else
                    {
                        // Matches are collected first and removed afterwards, because removing
                        // items from Items while enumerating it would throw.
                        System.Collections.Generic.List<object> listToRemove = new System.Collections.Generic.List<object>();
                        foreach (object myObject in contextMenuStrip.Items)
                        {
                            // Exact type checks, so subclasses of these item types are kept; the
                            // heading item and the separator both carry the ColumnsDisplay_ prefix
                            // and are removed along with the column entries.
                            if (myObject.GetType() == typeof(ToolStripMenuItem))
                            {
                                ToolStripMenuItem itemToRemove = (ToolStripMenuItem)myObject;
                                if (itemToRemove.Name.StartsWith("ColumnsDisplay_", StringComparison.Ordinal))
                                {
                                    listToRemove.Add(itemToRemove);
                                }
                            }
                            else if (myObject.GetType() == typeof(ToolStripSeparator))
                            {
                                ToolStripSeparator itemToRemove = (ToolStripSeparator)myObject;
                                if (itemToRemove.Name.StartsWith("ColumnsDisplay_", StringComparison.Ordinal))
                                {
                                    listToRemove.Add(itemToRemove);
                                }
                            }
                        }

                        foreach (ToolStripItem itemToRemove in listToRemove)
                        {
                            contextMenuStrip.Items.Remove(itemToRemove);
                        }
                    }
                }
                // Reset so the next Populate decides afresh whether it owns the menu.
                m_bIsOnlyColumnsDisplayContextMemu = false;
            }
        }


        private void Populate()
        {
            Clear();

            if (m_LdtFile == null)
            {
                return;
            }

            // For example, a file with 12 records gives a caption with its creation date and the
            // count 12.
            groupBoxRecordList.Text = string.Format("Erstellungs-Datum: {0}, Enthaltene Datensätze: {1}", m_LdtFile.CreateDate, m_LdtFile.LdtRecords.Count);

            dataGridViewRecords.DataSource = m_LdtFile.LdtRecords;


            // Resizes every column except the last; with 5 columns, indexes 0 to 3 are sized to
            // their content.
            for (int iCol = 0; iCol < dataGridViewRecords.Columns.Count - 1; iCol++)
            {
                dataGridViewRecords.AutoResizeColumn(iCol);
            }
            // The column exists only if the bound records expose a property named Length; when it
            // does, its cells are right-aligned.
            if (dataGridViewRecords.Columns["Length"] != null)
            {
                dataGridViewRecords.Columns["Length"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (m_bAllowUserToSelectColumns == true)
            {
                // add Context-Menu
                ContextMenuStrip contextMenuStrip = dataGridViewRecords.ContextMenuStrip;

                ToolStripMenuItem tsMenuItem;
                // Without an existing menu a new one is created and marked as owned; otherwise a
                // named separator divides the column entries from the items already there.
                if (contextMenuStrip == null)
                {
                    contextMenuStrip = new ContextMenuStrip();
                    dataGridViewRecords.ContextMenuStrip = contextMenuStrip;
                    m_bIsOnlyColumnsDisplayContextMemu = true;
                }
                else
                {
                    ToolStripSeparator tsSeparator = new ToolStripSeparator();
                    tsSeparator.Name = "ColumnsDisplay_Separator";
                    contextMenuStrip.Items.Add(tsSeparator);
                }

                // Disabled heading item; its name is the bare prefix, so Clear removes it too.
                tsMenuItem = new ToolStripMenuItem();
                tsMenuItem.Name = "ColumnsDisplay_";
                tsMenuItem.Text = "Spalten-Anzeige";
                tsMenuItem.Enabled = false;
                contextMenuStrip.Items.Add(tsMenuItem);

                // Every column must be a DataGridViewTextBoxColumn, since the foreach casts each
                // one.
                foreach (DataGridViewTextBoxColumn myColumn in dataGridViewRecords.Columns)
                {
                    tsMenuItem = new ToolStripMenuItem();
                    tsMenuItem.Name = "ColumnsDisplay_" + myColumn.Name;
                    tsMenuItem.Text = myColumn.HeaderText;
                    tsMenuItem.Checked = myColumn.Visible; // initial state 
                    tsMenuItem.CheckOnClick = true;        // so we know about the state
                    // Handling CheckStateChanged means the handler sees the state after the
                    // toggle.
                    tsMenuItem.CheckStateChanged += tsmItem_CheckStateChanged;

                    contextMenuStrip.Items.Add(tsMenuItem);
                }
            }

        }


        private void UCLdtRecordList_Load(object sender, EventArgs e)
        {

        }

        private void dataGridViewRecords_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so one selected row is the normal case; with no selected row a
            // null record is sent so listeners can clear their views.
            if (dataGridViewRecords.SelectedRows.Count == 1)
            {
                // The bound item is the LdtRecord from LdtRecords at that row.
                LdtRecord ldtRecord = (LdtRecord)dataGridViewRecords.SelectedRows[0].DataBoundItem;
                if (ehLdtRecordSelectionChanged != null)
                {
                    LdtEventArgsRecordSelectionChanged myArg = new LdtEventArgsRecordSelectionChanged();
                    myArg.ldtRecord = ldtRecord;
                    ehLdtRecordSelectionChanged(this, myArg);
                }
            }
            else
            {
                if (ehLdtRecordSelectionChanged != null)
                {
                    LdtEventArgsRecordSelectionChanged myArg = new LdtEventArgsRecordSelectionChanged();
                    myArg.ldtRecord = null;
                    ehLdtRecordSelectionChanged(this, myArg);
                }
            }
        }

        private void dataGridViewRecords_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only cells of the Type column get a tooltip; header cells have negative indexes and
            // are skipped.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dataGridViewRecords.Columns[e.ColumnIndex].Name == "Type")
            {
                string RecordDescription = "Keine Beschreibung ...";
                LdtRecord ldtRecord = (LdtRecord)dataGridViewRecords.Rows[e.RowIndex].DataBoundItem;

                // Three record types get a description: type 8201, for example, yields FK 8201:
                // Labor-Bericht "8201". Any other type keeps Keine Beschreibung ...
                switch (ldtRecord.Type)
                {
                    case "8220": RecordDescription = "L-Datenpaket-Header \"8220\"";
                        break;
                    case "8221": RecordDescription = "L-Datenpaket-Abschluss \"8221\"";
                        break;
                    case "8201": RecordDescription = "Labor-Bericht \"8201\"";
                        break;
                    default: break;
                }
                string ttText = string.Format("FK {0}: {1}", ldtRecord.Type, RecordDescription);
                dataGridViewRecords.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = ttText;
            }
        }

        private void tsmItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Only the column menu items are wired to this handler; the type check keeps any other
            // sender from being cast.
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;

                foreach (DataGridViewTextBoxColumn myColumn in dataGridViewRecords.Columns)
                {
                    // Finds the column by rebuilding the name Populate gave the item; the first
                    // match takes the new check state and the loop ends.
                    if ("ColumnsDisplay_" + myColumn.Name == itemClicked.Name)
                    {
                        myColumn.Visible = itemClicked.Checked;
                        return;
                    }
                }
            }
        }


    }
}
