namespace LdtUserControls
{
    partial class UCLdtRecordDetails
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxDetals = new System.Windows.Forms.GroupBox();
            this.dataGridViewRecordDetails = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemShowAllEntries = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxDetals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecordDetails)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDetals
            // 
            this.groupBoxDetals.Controls.Add(this.dataGridViewRecordDetails);
            this.groupBoxDetals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDetals.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDetals.Name = "groupBoxDetals";
            this.groupBoxDetals.Size = new System.Drawing.Size(288, 198);
            this.groupBoxDetals.TabIndex = 6;
            this.groupBoxDetals.TabStop = false;
            this.groupBoxDetals.Text = "Details";
            // 
            // dataGridViewRecordDetails
            // 
            this.dataGridViewRecordDetails.AllowUserToAddRows = false;
            this.dataGridViewRecordDetails.AllowUserToDeleteRows = false;
            this.dataGridViewRecordDetails.AllowUserToResizeRows = false;
            this.dataGridViewRecordDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRecordDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRecordDetails.ColumnHeadersVisible = false;
            this.dataGridViewRecordDetails.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewRecordDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRecordDetails.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewRecordDetails.MultiSelect = false;
            this.dataGridViewRecordDetails.Name = "dataGridViewRecordDetails";
            this.dataGridViewRecordDetails.ReadOnly = true;
            this.dataGridViewRecordDetails.RowHeadersVisible = false;
            this.dataGridViewRecordDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRecordDetails.Size = new System.Drawing.Size(282, 179);
            this.dataGridViewRecordDetails.TabIndex = 5;
            this.dataGridViewRecordDetails.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRecordDetails_CellMouseEnter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShowAllEntries});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(182, 26);
            // 
            // toolStripMenuItemShowAllEntries
            // 
            this.toolStripMenuItemShowAllEntries.CheckOnClick = true;
            this.toolStripMenuItemShowAllEntries.Name = "toolStripMenuItemShowAllEntries";
            this.toolStripMenuItemShowAllEntries.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemShowAllEntries.Text = "Alle Felder anzeigen";
            this.toolStripMenuItemShowAllEntries.Click += new System.EventHandler(this.toolStripMenuItemShowAllEntries_Click);
            // 
            // UCLdtRecordDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDetals);
            this.Name = "UCLdtRecordDetails";
            this.Size = new System.Drawing.Size(288, 198);
            this.groupBoxDetals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecordDetails)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDetals;
        private System.Windows.Forms.DataGridView dataGridViewRecordDetails;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowAllEntries;
    }
}
