namespace LdtUserControls
{
    partial class UCLdtRecordList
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
            this.groupBoxRecordList = new System.Windows.Forms.GroupBox();
            this.dataGridViewRecords = new System.Windows.Forms.DataGridView();
            this.groupBoxRecordList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRecordList
            // 
            this.groupBoxRecordList.Controls.Add(this.dataGridViewRecords);
            this.groupBoxRecordList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecordList.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRecordList.Name = "groupBoxRecordList";
            this.groupBoxRecordList.Size = new System.Drawing.Size(846, 212);
            this.groupBoxRecordList.TabIndex = 1;
            this.groupBoxRecordList.TabStop = false;
            this.groupBoxRecordList.Text = "Enthaltene Datensätze";
            // 
            // dataGridViewRecords
            // 
            this.dataGridViewRecords.AllowUserToAddRows = false;
            this.dataGridViewRecords.AllowUserToDeleteRows = false;
            this.dataGridViewRecords.AllowUserToResizeRows = false;
            this.dataGridViewRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRecords.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewRecords.MultiSelect = false;
            this.dataGridViewRecords.Name = "dataGridViewRecords";
            this.dataGridViewRecords.ReadOnly = true;
            this.dataGridViewRecords.RowHeadersVisible = false;
            this.dataGridViewRecords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRecords.Size = new System.Drawing.Size(840, 193);
            this.dataGridViewRecords.TabIndex = 1;
            this.dataGridViewRecords.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRecords_CellMouseEnter);
            this.dataGridViewRecords.SelectionChanged += new System.EventHandler(this.dataGridViewRecords_SelectionChanged);
            // 
            // UCLdtRecordList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRecordList);
            this.Name = "UCLdtRecordList";
            this.Size = new System.Drawing.Size(846, 212);
            this.Load += new System.EventHandler(this.UCLdtRecordList_Load);
            this.groupBoxRecordList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecords)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxRecordList;
        private System.Windows.Forms.DataGridView dataGridViewRecords;
    }
}
