/*
 * Shows the lines of one LdtRecord in a read-only grid, raises ehLdtLineSelectionChanged as the
 * row selection changes, and shows field descriptions as tooltips on the Type column. Setting
 * LdtRecord runs Populate, which first calls Clear to strip the column menu built for the previous
 * record, then binds the record's LdtLines and, when AllowUserToSelectColumns is set, appends a
 * checkable item per column to the grid's context menu. Every item Populate adds is named with the
 * prefix "ColumnsDisplay_", which is how Clear and tsmItem_CheckStateChanged find them again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LdtClasses;

namespace LdtUserControls
{
    public partial class UCLdtRecord : UserControl
    {
        public event EventHandler<LdtEventArgsLineSelectionChanged> ehLdtLineSelectionChanged;

        LdtRecord m_LdtRecord;

        bool m_bAllowUserToSelectColumns = false;
        /// <summary>
        /// True when Populate created the context menu itself, so it holds only column items and
        /// Clear may drop the whole menu; false when an existing menu was extended.
        /// </summary>
        bool m_bIsOnlyColumnsDisplayContextMemu = false;

        public UCLdtRecord()
        {
            InitializeComponent();
        }

        public LdtRecord LdtRecord
        {
            get { return m_LdtRecord; }
            set
            {
                m_LdtRecord = value;
                Populate();
            }
        }
        /// <summary>
        /// The value is read only in Populate and Clear, so set it before assigning LdtRecord;
        /// changing it later does not rebuild the menu.
        /// </summary>
        public bool AllowUserToSelectColumns
        {
            get { return m_bAllowUserToSelectColumns; }
            set 
            {
                m_bAllowUserToSelectColumns = value;              
            }
        }

        /// <summary>
        /// Resets the title and the column menu but leaves the grid's data binding as it is.
        /// </summary>
        public void Clear()
        {
            groupBoxRecord.Text = "Datensatz";


            if ( m_bAllowUserToSelectColumns )
            {
                ContextMenuStrip contextMenuStrip = dataGridViewLines.ContextMenuStrip;

                if ( contextMenuStrip != null )
                {
                    if ( m_bIsOnlyColumnsDisplayContextMemu )
                    {
                        contextMenuStrip.Items.Clear();
                        dataGridViewLines.ContextMenuStrip = null;
                    }
                    else
                    {
                        // Items are collected first and removed in a second loop, because removing
                        // from Items while the foreach enumerates it would break the enumeration.
                        List<object> itemsToRemove = new List<object> ();
                        ToolStripMenuItem itemToRemove;
                        foreach ( object item in contextMenuStrip.Items )
                        {
                            if ( item.GetType () == typeof ( ToolStripMenuItem ) )
                            {
                                itemToRemove = (ToolStripMenuItem)item;

                                // The prefix also matches the disabled heading item, whose name is
                                // exactly "ColumnsDisplay_".
                                if ( itemToRemove.Name.StartsWith ( "ColumnsDisplay_", StringComparison.Ordinal ) )
                                    itemsToRemove.Add ( itemToRemove );

                            } else if ( item.GetType () == typeof ( ToolStripSeparator ) )
                            {
                                ToolStripSeparator ts = (ToolStripSeparator)item;
                                if ( ts.Name.StartsWith ( "ColumnsDisplay_", StringComparison.Ordinal ) )
                                    itemsToRemove.Add ( ts );
                            }


                        }


                        foreach ( ToolStripItem removedItem in itemsToRemove )
                        {
                            contextMenuStrip.Items.Remove ( removedItem );
                        }
                    }
                }

                // Reset so the next Populate decides afresh whether it owns the menu.
                m_bIsOnlyColumnsDisplayContextMemu = false;
            }

        }
        void Populate()
        {

            this.Clear ();

            // With no record the grid is unbound and the title stays at the plain "Datensatz" set
            // by Clear.
            if ( m_LdtRecord == null )
            {
                dataGridViewLines.DataSource = null;
                return;
            }


            groupBoxRecord.Text = String.Format ( "Datensatz ({0}): Länge: {1}, Enthaltene Zeilen: {2}", m_LdtRecord.Type, m_LdtRecord.Length, m_LdtRecord.LdtLines.Count );



            dataGridViewLines.DataSource = m_LdtRecord.LdtLines;

            // The loop stops before the last column: with four columns, indices 0 to 2 are sized
            // to their content and index 3 is left to the grid's fill layout.
            for ( int i = 0; i < dataGridViewLines.Columns.Count-1; i++ )
            {
                dataGridViewLines.AutoResizeColumn ( i );
            }

            // Columns are generated from the bound LdtLine properties, so "Length" exists only if
            // LdtLine exposes such a property.
            if ( dataGridViewLines.Columns["Length"] != null )
            {
                dataGridViewLines.Columns ["Length"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if ( m_bAllowUserToSelectColumns )
            {
                ContextMenuStrip contextMenuStrip = dataGridViewLines.ContextMenuStrip;
                // Without a menu a new one is created and marked as owned; an existing menu
                // instead gets a prefixed separator, which Clear removes again.
                if ( contextMenuStrip == null )
                {
                    contextMenuStrip = new ContextMenuStrip ();
                    dataGridViewLines.ContextMenuStrip = contextMenuStrip;

                    m_bIsOnlyColumnsDisplayContextMemu = true;
                }
                else
                {
                    ToolStripSeparator tsSep = new ToolStripSeparator ();
                    tsSep.Name = "ColumnsDisplay_Separator";
                    contextMenuStrip.Items.Add ( tsSep );
                }


                ToolStripMenuItem tsmItem; 

                tsmItem = new ToolStripMenuItem ();
                tsmItem.Name = "ColumnsDisplay_";
                tsmItem.Text = "Spalten-Anzeige";
                // Disabled so it serves as a heading rather than a toggle.
                tsmItem.Enabled = false;
                
                contextMenuStrip.Items.Add ( tsmItem );

                // The foreach cast assumes every generated column is a DataGridViewTextBoxColumn;
                // any other column type would throw InvalidCastException here.
                foreach ( DataGridViewTextBoxColumn col in dataGridViewLines.Columns )
                {
                    tsmItem = new ToolStripMenuItem ();

                    // The name links the item to its column; tsmItem_CheckStateChanged rebuilds
                    // the same string to find the column again.
                    tsmItem.Name = "ColumnsDisplay_" + col.Name;
                    tsmItem.Text = col.HeaderText;
                    tsmItem.Checked = col.Visible;
                    tsmItem.CheckOnClick = true;
                    tsmItem.CheckStateChanged += tsmItem_CheckStateChanged;

                    contextMenuStrip.Items.Add ( tsmItem );
                }
            }


        }

        private void UCLdtRecord_Load ( object sender, EventArgs e )
        {

        }

        private void dataGridViewLines_SelectionChanged ( object sender, EventArgs e )
        {
            // Exactly one selected row sends its bound LdtLine; zero or several selected rows send
            // null, so subscribers can clear what they show.
            if ( dataGridViewLines.SelectedRows.Count == 1 )
            {
                LdtLine ldtLine = (LdtLine)dataGridViewLines.SelectedRows[0].DataBoundItem;

                if ( ehLdtLineSelectionChanged != null )
                {
                    LdtEventArgsLineSelectionChanged eArgs = new LdtEventArgsLineSelectionChanged ();

                    eArgs.ldtLine = ldtLine;

                    ehLdtLineSelectionChanged ( this, eArgs );
                }



            } else
            {
                if ( ehLdtLineSelectionChanged != null )
                {
                    LdtEventArgsLineSelectionChanged eArgs = new LdtEventArgsLineSelectionChanged ();

                    eArgs.ldtLine = null;

                    ehLdtLineSelectionChanged ( this, eArgs );
                }
            }
        }

        private void dataGridViewLines_CellMouseEnter ( object sender, DataGridViewCellEventArgs e )
        {
            // Negative indices are header cells and have no bound line.
            if ( e.ColumnIndex >= 0 && e.RowIndex >= 0 )
            {

                if ( dataGridViewLines.Columns[e.ColumnIndex].Name == "Type" )
                {
                    LdtLine line = (LdtLine)dataGridViewLines.Rows[e.RowIndex].DataBoundItem;
                    // The description depends on both the file's version and the line's type; the
                    // tooltip is set when the pointer enters the cell and stays on that cell
                    // afterwards.
                    string strDes = LdtDataSchema.Instance.GetFieldDescription ( m_LdtRecord.File.Version, line.Type );


                    dataGridViewLines.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = strDes;
                }
            }

        }

        void tsmItem_CheckStateChanged ( object sender, EventArgs e )
        {
            if ( sender.GetType () == typeof ( ToolStripMenuItem ) )
            {
                ToolStripMenuItem tsmItem = (ToolStripMenuItem)sender;

                foreach ( DataGridViewTextBoxColumn col in dataGridViewLines.Columns )
                {
                    // Matches by the name built in Populate and stops at the first hit.
                    if ( "ColumnsDisplay_" + col.Name == tsmItem.Name )
                    {
                        col.Visible = tsmItem.Checked;
                        break;
                    }
                }
            }
        }

    }
}
