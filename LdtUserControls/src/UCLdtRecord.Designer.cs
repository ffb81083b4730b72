namespace LdtUserControls
{
    partial class UCLdtRecord
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxRecord = new System.Windows.Forms.GroupBox();
            this.dataGridViewLines = new System.Windows.Forms.DataGridView();
            this.groupBoxRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLines)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRecord
            // 
            this.groupBoxRecord.Controls.Add(this.dataGridViewLines);
            this.groupBoxRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecord.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRecord.Name = "groupBoxRecord";
            this.groupBoxRecord.Size = new System.Drawing.Size(310, 306);
            this.groupBoxRecord.TabIndex = 6;
            this.groupBoxRecord.TabStop = false;
            this.groupBoxRecord.Text = "Datensatz";
            // 
            // dataGridViewLines
            // 
            this.dataGridViewLines.AllowUserToAddRows = false;
            this.dataGridViewLines.AllowUserToDeleteRows = false;
            this.dataGridViewLines.AllowUserToResizeRows = false;
            this.dataGridViewLines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLines.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewLines.Name = "dataGridViewLines";
            this.dataGridViewLines.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewLines.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewLines.RowHeadersVisible = false;
            this.dataGridViewLines.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLines.Size = new System.Drawing.Size(304, 287);
            this.dataGridViewLines.TabIndex = 3;
            this.dataGridViewLines.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLines_CellMouseEnter);
            this.dataGridViewLines.SelectionChanged += new System.EventHandler(this.dataGridViewLines_SelectionChanged);
            // 
            // UCLdtRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRecord);
            this.Name = "UCLdtRecord";
            this.Size = new System.Drawing.Size(310, 306);
            this.Load += new System.EventHandler(this.UCLdtRecord_Load);
            this.groupBoxRecord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLines)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBoxRecord;
        private System.Windows.Forms.DataGridView dataGridViewLines;
    }
}
