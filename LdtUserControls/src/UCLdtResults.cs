/*
 * Shows the result entries of one LDT record in a read-only grid, with the same optional
 * column-visibility menu as the record list. Assigning LdtRecord runs Populate, which calls Clear
 * to reset the caption and remove earlier column entries. It then binds Results, hides the second
 * column, sizes the columns and rebuilds the menu entries. The ownership flag tells Clear whether
 * to discard the whole strip or only the prefixed entries. The caption shows the result count once
 * binding is done.
 */
using System;
using System.Windows.Forms;
using LdtClasses;

namespace LdtUserControls
{
    /// <summary>
    /// Combined user-control to display results of LDT-record
    /// </summary>
    public partial class UCLdtResults : UserControl
    {
        private LdtRecord m_LdtRecord;
        /// <summary>
        /// Must be set before LdtRecord is assigned to take effect on that rebind.
        /// </summary>
        private bool m_bAllowUserToSelectColumns;
        /// <summary>
        /// True when Populate created the menu, so Clear discards it whole; false when entries were
        /// appended to an existing menu.
        /// </summary>
        private bool m_bIsOnlyColumnsDisplayContextMemu;

        /// <summary>
        /// Constroctor
        /// </summary>
        public UCLdtResults()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Record to display results for
        /// </summary>
        public LdtRecord LdtRecord
        {
            get
            {
                return m_LdtRecord;
            }
            set
            {
                m_LdtRecord = value;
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
            // Unlike the record list, Clear leaves the grid bound; Populate unbinds it only for a
            // null record.
            groupBoxResults.Text = "Keine Ergebnisse";

            if (m_bAllowUserToSelectColumns == true)
            {
                // add Context-Menu
                ContextMenuStrip contextMenuStrip = dataGridViewResults.ContextMenuStrip;
                if (contextMenuStrip != null)
                {
                    if (m_bIsOnlyColumnsDisplayContextMemu == true)
                    {
                        contextMenuStrip.Items.Clear();
                        dataGridViewResults.ContextMenuStrip = null;
                    }
                    else
                    {
                        // Collected first because removing items while enumerating Items would
                        // throw.
                        System.Collections.Generic.List<object> listToRemove = new System.Collections.Generic.List<object>();
                        foreach (object myObject in contextMenuStrip.Items)
                        {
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
                // Cleared so the next Populate decides ownership again.
                m_bIsOnlyColumnsDisplayContextMemu = false;
            }
       
        }

        private void UCLdtResults_Load(object sender, EventArgs e)
        {

        }

        private void Populate()
        {
            Clear();

            if (m_LdtRecord == null)
            {
                // Unbinds so that results of a previous record do not remain visible.
                dataGridViewResults.DataSource = null;
                return;
            }

            dataGridViewResults.DataSource = m_LdtRecord.Results;

            // Hides the second bound column by position; Results must produce at least two
            // columns, or this index throws.
            dataGridViewResults.Columns[1].Visible = false;

            // Sizes every column but the last; with 4 columns, for example, indexes 0 to 2 are
            // sized.
            for (int iCol = 0; iCol < dataGridViewResults.Columns.Count - 1; iCol++)
            {
                dataGridViewResults.AutoResizeColumn(iCol);
            }


            if (m_bAllowUserToSelectColumns == true)
            {
                // add Context-Menu
                ContextMenuStrip contextMenuStrip = dataGridViewResults.ContextMenuStrip;

                ToolStripMenuItem tsMenuItem;
                // A menu made here is owned and later dropped whole; an existing menu instead gets
                // a prefixed separator before the entries.
                if (contextMenuStrip == null)
                {
                    contextMenuStrip = new ContextMenuStrip();
                    dataGridViewResults.ContextMenuStrip = contextMenuStrip;
                    m_bIsOnlyColumnsDisplayContextMemu = true;
                }
                else
                {
                    ToolStripSeparator tsSeparator = new ToolStripSeparator();
                    tsSeparator.Name = "ColumnsDisplay_Separator";
                    contextMenuStrip.Items.Add(tsSeparator);
                }

                tsMenuItem = new ToolStripMenuItem();
                tsMenuItem.Name = "ColumnsDisplay_";
                tsMenuItem.Text = "Spalten-Anzeige";
                tsMenuItem.Enabled = false;
                contextMenuStrip.Items.Add(tsMenuItem);

                // Each column must be a DataGridViewTextBoxColumn because of the cast in the
                // foreach; a hidden column, such as the second, gets an unchecked item.
                foreach (DataGridViewTextBoxColumn myColumn in dataGridViewResults.Columns)
                {
                    tsMenuItem = new ToolStripMenuItem();
                    tsMenuItem.Name = "ColumnsDisplay_" + myColumn.Name;
                    tsMenuItem.Text = myColumn.HeaderText;
                    tsMenuItem.Checked = myColumn.Visible; // initial state 
                    tsMenuItem.CheckOnClick = true;        // so we know about the state
                    tsMenuItem.CheckStateChanged += tsmItem_CheckStateChanged;

                    contextMenuStrip.Items.Add(tsMenuItem);
                }
            }


            // Set last, after the bind; three results, for example, give Ergebnisse: 3.
            groupBoxResults.Text = string.Format("Ergebnisse: {0}", m_LdtRecord.Results.Count);
        }

        private void tsmItem_CheckStateChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;

                foreach (DataGridViewTextBoxColumn myColumn in dataGridViewResults.Columns)
                {
                    // The column is found by rebuilding the item name from the prefix and the
                    // column name; the first match takes the item's new check state.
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
