namespace LdtUserControls
{
    partial class UcOverview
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainerRecordsRecord = new System.Windows.Forms.SplitContainer();
            this.ucLdtRecordList = new LdtUserControls.UCLdtRecordList();
            this.splitContainerDetailsResults = new System.Windows.Forms.SplitContainer();
            this.splitContainerDetails = new System.Windows.Forms.SplitContainer();
            this.ucLdtRecordDetails = new LdtUserControls.UCLdtRecordDetails();
            this.ucLdtRecord = new LdtUserControls.UCLdtRecord();
            this.ucLdtResults = new LdtUserControls.UCLdtResults();
            this.ucLdtFileSelect = new LdtUserControls.UCLdtFileSelect();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLdtDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRecordsRecord)).BeginInit();
            this.splitContainerRecordsRecord.Panel1.SuspendLayout();
            this.splitContainerRecordsRecord.Panel2.SuspendLayout();
            this.splitContainerRecordsRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetailsResults)).BeginInit();
            this.splitContainerDetailsResults.Panel1.SuspendLayout();
            this.splitContainerDetailsResults.Panel2.SuspendLayout();
            this.splitContainerDetailsResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetails)).BeginInit();
            this.splitContainerDetails.Panel1.SuspendLayout();
            this.splitContainerDetails.Panel2.SuspendLayout();
            this.splitContainerDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ucLdtFileSelect, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainerRecordsRecord, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(854, 664);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // splitContainerRecordsRecord
            // 
            this.splitContainerRecordsRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRecordsRecord.Location = new System.Drawing.Point(3, 3);
            this.splitContainerRecordsRecord.Name = "splitContainerRecordsRecord";
            this.splitContainerRecordsRecord.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerRecordsRecord.Panel1
            // 
            this.splitContainerRecordsRecord.Panel1.Controls.Add(this.ucLdtRecordList);
            // 
            // splitContainerRecordsRecord.Panel2
            // 
            this.splitContainerRecordsRecord.Panel2.Controls.Add(this.splitContainerDetailsResults);
            this.splitContainerRecordsRecord.Size = new System.Drawing.Size(848, 658);
            this.splitContainerRecordsRecord.SplitterDistance = 224;
            this.splitContainerRecordsRecord.TabIndex = 2;
            // 
            // ucLdtRecordList
            // 
            this.ucLdtRecordList.AllowUserToSelectColumns = true;
            this.ucLdtRecordList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLdtRecordList.LdtFile = null;
            this.ucLdtRecordList.Location = new System.Drawing.Point(0, 0);
            this.ucLdtRecordList.Name = "ucLdtRecordList";
            this.ucLdtRecordList.Size = new System.Drawing.Size(848, 224);
            this.ucLdtRecordList.TabIndex = 0;
            // 
            // splitContainerDetailsResults
            // 
            this.splitContainerDetailsResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDetailsResults.Location = new System.Drawing.Point(0, 0);
            this.splitContainerDetailsResults.Name = "splitContainerDetailsResults";
            // 
            // splitContainerDetailsResults.Panel1
            // 
            this.splitContainerDetailsResults.Panel1.Controls.Add(this.splitContainerDetails);
            // 
            // splitContainerDetailsResults.Panel2
            // 
            this.splitContainerDetailsResults.Panel2.Controls.Add(this.ucLdtResults);
            this.splitContainerDetailsResults.Size = new System.Drawing.Size(848, 430);
            this.splitContainerDetailsResults.SplitterDistance = 244;
            this.splitContainerDetailsResults.TabIndex = 0;
            // 
            // splitContainerDetails
            // 
            this.splitContainerDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDetails.Location = new System.Drawing.Point(0, 0);
            this.splitContainerDetails.Name = "splitContainerDetails";
            this.splitContainerDetails.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerDetails.Panel1
            // 
            this.splitContainerDetails.Panel1.Controls.Add(this.ucLdtRecordDetails);
            // 
            // splitContainerDetails.Panel2
            // 
            this.splitContainerDetails.Panel2.Controls.Add(this.ucLdtRecord);
            this.splitContainerDetails.Size = new System.Drawing.Size(244, 430);
            this.splitContainerDetails.SplitterDistance = 178;
            this.splitContainerDetails.TabIndex = 2;
            // 
            // ucLdtRecordDetails
            // 
            this.ucLdtRecordDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLdtRecordDetails.LdtRecord = null;
            this.ucLdtRecordDetails.Location = new System.Drawing.Point(0, 0);
            this.ucLdtRecordDetails.Name = "ucLdtRecordDetails";
            this.ucLdtRecordDetails.ShowAllEntries = false;
            this.ucLdtRecordDetails.Size = new System.Drawing.Size(244, 178);
            this.ucLdtRecordDetails.TabIndex = 0;
            // 
            // ucLdtRecord
            // 
            this.ucLdtRecord.AllowUserToSelectColumns = true;
            this.ucLdtRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLdtRecord.LdtRecord = null;
            this.ucLdtRecord.Location = new System.Drawing.Point(0, 0);
            this.ucLdtRecord.Name = "ucLdtRecord";
            this.ucLdtRecord.Size = new System.Drawing.Size(244, 248);
            this.ucLdtRecord.TabIndex = 0;
            // 
            // ucLdtResults
            // 
            this.ucLdtResults.AllowUserToSelectColumns = true;
            this.ucLdtResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLdtResults.LdtRecord = null;
            this.ucLdtResults.Location = new System.Drawing.Point(0, 0);
            this.ucLdtResults.Name = "ucLdtResults";
            this.ucLdtResults.Size = new System.Drawing.Size(600, 430);
            this.ucLdtResults.TabIndex = 2;
            // 
            // ucLdtFileSelect
            // 
            this.ucLdtFileSelect.AutoSize = false;
            this.ucLdtFileSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucLdtFileSelect.Size = new System.Drawing.Size(848, 47);
            this.ucLdtFileSelect.Name = "ucLdtFileSelect";
            this.ucLdtFileSelect.ehLdtFileSelected += new System.EventHandler<LdtClasses.LdtEventArgsFileSelected>(this.ucLdtFileSelect_ehLdtFileSelected);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemSettings, this.toolStripMenuItemLdtDescription });
            this.menuStrip.Name = "menuStrip";
            this.toolStripMenuItemSettings.Name = "toolStripMenuItemSettings";
            this.toolStripMenuItemSettings.Text = "Einstellungen";
            this.toolStripMenuItemSettings.Click += new System.EventHandler(this.toolStripMenuItemSettings_Click);
            this.toolStripMenuItemLdtDescription.Name = "toolStripMenuItemLdtDescription";
            this.toolStripMenuItemLdtDescription.Text = "LDT-Beschreibung";
            this.toolStripMenuItemLdtDescription.Click += new System.EventHandler(this.toolStripMenuItemLdtDescription_Click);
            // 
            // UcOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip);
            this.Name = "MainForm";
            this.Size = new System.Drawing.Size(854, 664);
            this.Load += new System.EventHandler(this.UcOverviewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainerRecordsRecord.Panel1.ResumeLayout(false);
            this.splitContainerRecordsRecord.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRecordsRecord)).EndInit();
            this.splitContainerRecordsRecord.ResumeLayout(false);
            this.splitContainerDetailsResults.Panel1.ResumeLayout(false);
            this.splitContainerDetailsResults.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetailsResults)).EndInit();
            this.splitContainerDetailsResults.ResumeLayout(false);
            this.splitContainerDetails.Panel1.ResumeLayout(false);
            this.splitContainerDetails.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetails)).EndInit();
            this.splitContainerDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainerRecordsRecord;
        private UCLdtRecordList ucLdtRecordList;
        private System.Windows.Forms.SplitContainer splitContainerDetailsResults;
        private UCLdtRecord ucLdtRecord;
        private System.Windows.Forms.SplitContainer splitContainerDetails;
        private UCLdtRecordDetails ucLdtRecordDetails;
        private UCLdtResults ucLdtResults;
        private UCLdtFileSelect ucLdtFileSelect;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSettings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLdtDescription;
    }
}
