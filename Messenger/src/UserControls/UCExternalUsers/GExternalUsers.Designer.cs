namespace Messenger.UserControls.UCExternalUsers
{
    partial class GExternalUsers
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GExternalUsers));
            this.gridControlExternalUsers = new DevExpress.XtraGrid.GridControl();
            this.gridViewInBound = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GCCName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Email = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SenderShort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WardShort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PublicKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PrivateKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Passphrase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.formExternalUsers1 = new FormExternalUsers();
            this.btDelete = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.progressWithInfo1 = new ProgressWithInfo();
            this.btImport = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlExternalUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInBound)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlExternalUsers
            // 
            this.gridControlExternalUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlExternalUsers.Location = new System.Drawing.Point(3, 210);
            this.gridControlExternalUsers.MainView = this.gridViewInBound;
            this.gridControlExternalUsers.Name = "gridControlExternalUsers";
            this.gridControlExternalUsers.Size = new System.Drawing.Size(696, 295);
            this.gridControlExternalUsers.TabIndex = 43;
            this.gridControlExternalUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInBound});
            // 
            // gridViewInBound
            // 
            this.gridViewInBound.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GCCName,
            this.Email,
            this.SenderShort,
            this.WardShort,
            this.Description,
            this.PublicKey,
            this.PrivateKey,
            this.Passphrase});
            this.gridViewInBound.GridControl = this.gridControlExternalUsers;
            this.gridViewInBound.Name = "gridViewInBound";
            this.gridViewInBound.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridViewInBound.OptionsBehavior.Editable = false;
            this.gridViewInBound.OptionsSelection.MultiSelect = true;
            // 
            // GCCName
            // 
            this.GCCName.Caption = "Name";
            this.GCCName.FieldName = "Name";
            this.GCCName.Name = "GCCName";
            this.GCCName.Visible = true;
            this.GCCName.VisibleIndex = 0;
            // 
            // Email
            // 
            this.Email.Caption = "Email";
            this.Email.FieldName = "Email";
            this.Email.Name = "Email";
            this.Email.Visible = true;
            this.Email.VisibleIndex = 1;
            this.Email.Width = 66;
            // 
            // SenderShort
            // 
            this.SenderShort.Caption = "sender short";
            this.SenderShort.FieldName = "SenderShort";
            this.SenderShort.Name = "SenderShort";
            this.SenderShort.Width = 66;
            // 
            // WardShort
            // 
            this.WardShort.Caption = "ward short";
            this.WardShort.FieldName = "WardShort";
            this.WardShort.Name = "WardShort";
            this.WardShort.Width = 66;
            // 
            // Description
            // 
            this.Description.Caption = "description";
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.Visible = true;
            this.Description.VisibleIndex = 2;
            this.Description.Width = 66;
            // 
            // PublicKey
            // 
            this.PublicKey.Caption = "public key";
            this.PublicKey.FieldName = "PublicKey";
            this.PublicKey.Name = "PublicKey";
            this.PublicKey.Width = 66;
            // 
            // PrivateKey
            // 
            this.PrivateKey.Caption = "private key";
            this.PrivateKey.FieldName = "PrivateKey";
            this.PrivateKey.Name = "PrivateKey";
            this.PrivateKey.Width = 66;
            // 
            // Passphrase
            // 
            this.Passphrase.Caption = "password";
            this.Passphrase.FieldName = "Passphrase";
            this.Passphrase.Name = "Passphrase";
            this.Passphrase.Width = 50;
            // 
            // formExternalUsers1
            // 
            this.formExternalUsers1.Location = new System.Drawing.Point(73, 0);
            this.formExternalUsers1.Name = "formExternalUsers1";
            this.formExternalUsers1.Size = new System.Drawing.Size(381, 226);
            this.formExternalUsers1.TabIndex = 44;
            // 
            // btDelete
            // 
            this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
            this.btDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelete.Location = new System.Drawing.Point(0, 3);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(182, 23);
            this.btDelete.TabIndex = 45;
            this.btDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // progressWithInfo1
            // 
            this.progressWithInfo1.Location = new System.Drawing.Point(298, 174);
            this.progressWithInfo1.Name = "progressWithInfo1";
            this.progressWithInfo1.Size = new System.Drawing.Size(146, 22);
            this.progressWithInfo1.TabIndex = 46;
            this.progressWithInfo1.Visible = false;
            // 
            // btImport
            // 
            this.btImport.Image = ((System.Drawing.Image)(resources.GetObject("btImport.Image")));
            this.btImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImport.Location = new System.Drawing.Point(188, 3);
            this.btImport.Name = "btImport";
            this.btImport.Size = new System.Drawing.Size(231, 23);
            this.btImport.TabIndex = 47;
            this.btImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImport.UseVisualStyleBackColor = true;
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gridControlExternalUsers, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 207F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(702, 536);
            this.tableLayoutPanel1.TabIndex = 48;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btImport);
            this.panel1.Controls.Add(this.btDelete);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 508);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(702, 28);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(425, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(231, 23);
            this.button1.TabIndex = 48;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.progressWithInfo1);
            this.panel2.Controls.Add(this.formExternalUsers1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(702, 207);
            this.panel2.TabIndex = 44;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // 
            // GExternalUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GExternalUsers";
            this.Size = new System.Drawing.Size(702, 536);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlExternalUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInBound)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControlExternalUsers;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewInBound;
        private DevExpress.XtraGrid.Columns.GridColumn GCCName;
        private DevExpress.XtraGrid.Columns.GridColumn Email;
        private DevExpress.XtraGrid.Columns.GridColumn SenderShort;
        private DevExpress.XtraGrid.Columns.GridColumn WardShort;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private DevExpress.XtraGrid.Columns.GridColumn PublicKey;
        private DevExpress.XtraGrid.Columns.GridColumn PrivateKey;
        private DevExpress.XtraGrid.Columns.GridColumn Passphrase;
        private FormExternalUsers formExternalUsers1;
        private System.Windows.Forms.Button btDelete;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ProgressWithInfo progressWithInfo1;
        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
