/*
 * Shows the detail entries of one LDT record in a read-only grid and explains field names with
 * tooltips. Assigning LdtRecord rebinds the grid at once. The context-menu check item switches
 * between the full detail list and the list of entries with a value, and rebinds as well. The
 * ShowAllEntries property only stores the choice for the next rebind. Field descriptions are
 * looked up in the shared schema only when the mouse enters a Name cell.
 */
using System;
using System.Windows.Forms;
using LdtClasses;

namespace LdtUserControls
{
    /// <summary>
    /// Combined user-control to display LDT-Record
    /// </summary>
    public partial class UCLdtRecordDetails : UserControl
    {
        private LdtRecord m_LdtRecord;
        private bool m_bShowAllEntries;

        /// <summary>
        /// Constroctor
        /// </summary>
        public UCLdtRecordDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Record to display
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
                // Each assignment rebinds the grid immediately.
                Populate();
            }
        }

        /// <summary>
        /// Show all entries or only entries with a value
        /// </summary>
        public bool ShowAllEntries
        {
            get
            {
                return m_bShowAllEntries;
            }
            set
            {
                m_bShowAllEntries = value;
            }
        }

        /// <summary>
        /// Clear all entries on display controls
        /// </summary>
        public void Clear()
        {
        }


        private void Populate()
        {
            Clear();

            if (m_LdtRecord == null)
            {
                return;
            }

            if (m_bShowAllEntries == true)
            {
                dataGridViewRecordDetails.DataSource = m_LdtRecord.Details.LdtDetails;
            }
            else
            {
                dataGridViewRecordDetails.DataSource = m_LdtRecord.Details.LdtDetailsVisibleOnly;
            }

            dataGridViewRecordDetails.AutoResizeColumns();   
        }


        private void toolStripMenuItemShowAllEntries_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click fires, so the new state is
            // read here and the grid is rebound with the other list.
            m_bShowAllEntries = toolStripMenuItemShowAllEntries.Checked;
            Populate();
        }

        private void dataGridViewRecordDetails_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells give negative indexes and are skipped; only cells in the column named
            // Name get a tooltip.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dataGridViewRecordDetails.Columns[e.ColumnIndex].Name == "Name")
            {
                // Each row is bound to an LdtDetail; one without a source line gets no tooltip.
                LdtLine ldtLine = ((LdtDetail)dataGridViewRecordDetails.Rows[e.RowIndex].DataBoundItem).LdtLine;
                if (ldtLine != null)
                {

                    // The description depends on the version of the file the line belongs to as
                    // well as on the field type.
                    string FieldDescription = LdtDataSchema.Instance.GetFieldDescription(ldtLine.Record.File.Version, ldtLine.Type);

                    dataGridViewRecordDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = FieldDescription;
                }
            }
        }

    }
}
