namespace Messenger.UserControls
{
    partial class GInbound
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.gridControlInbound = new DevExpress.XtraGrid.GridControl();
            this.gridViewInbound = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.btDelete = new System.Windows.Forms.Button();
            this.ColId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColWay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColMessageTyp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColServer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColPort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColInstitute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColExtension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColKeyRing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColFillInbox = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pInDir = new System.Windows.Forms.Panel();
            this.labelDir = new System.Windows.Forms.Label();
            this.pInMail = new System.Windows.Forms.Panel();
            this.labelMail = new System.Windows.Forms.Label();
            this.pInHttp = new System.Windows.Forms.Panel();
            this.labelHttp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlInbound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInbound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(13, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Import";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 410);
            // 
            // ColId
            // 
            this.ColId.Caption = "ID";
            this.ColId.FieldName = "Id";
            this.ColId.Name = "ColId";
            this.ColId.Visible = true;
            this.ColId.VisibleIndex = 0;
            // 
            // ColWay
            // 
            this.ColWay.Caption = "Way";
            this.ColWay.FieldName = "WayImage";
            this.ColWay.Name = "ColWay";
            this.ColWay.Visible = true;
            this.ColWay.VisibleIndex = 1;
            this.ColWay.ColumnEdit = this.repositoryItemPictureEdit1;
            this.ColWay.Width = 32;
            // 
            // ColName
            // 
            this.ColName.Caption = "Name";
            this.ColName.FieldName = "Name";
            this.ColName.Name = "ColName";
            this.ColName.Visible = true;
            this.ColName.VisibleIndex = 2;
            // 
            // ColMessageTyp
            // 
            this.ColMessageTyp.Caption = "message type";
            this.ColMessageTyp.FieldName = "MessageTyp";
            this.ColMessageTyp.Name = "ColMessageTyp";
            this.ColMessageTyp.Visible = true;
            this.ColMessageTyp.VisibleIndex = 3;
            // 
            // ColServer
            // 
            this.ColServer.Caption = "server";
            this.ColServer.FieldName = "Server";
            this.ColServer.Name = "ColServer";
            this.ColServer.Visible = true;
            this.ColServer.VisibleIndex = 4;
            // 
            // ColPort
            // 
            this.ColPort.Caption = "port";
            this.ColPort.FieldName = "Port";
            this.ColPort.Name = "ColPort";
            this.ColPort.Visible = true;
            this.ColPort.VisibleIndex = 5;
            // 
            // ColUser
            // 
            this.ColUser.Caption = "username";
            this.ColUser.FieldName = "User";
            this.ColUser.Name = "ColUser";
            this.ColUser.Visible = true;
            this.ColUser.VisibleIndex = 6;
            // 
            // ColPassword
            // 
            this.ColPassword.Caption = "password";
            this.ColPassword.FieldName = "Password";
            this.ColPassword.Name = "ColPassword";
            this.ColPassword.Visible = true;
            this.ColPassword.VisibleIndex = 7;
            // 
            // ColInstitute
            // 
            this.ColInstitute.Caption = "Institute";
            this.ColInstitute.FieldName = "Institute";
            this.ColInstitute.Name = "ColInstitute";
            this.ColInstitute.Visible = true;
            this.ColInstitute.VisibleIndex = 8;
            // 
            // ColPath
            // 
            this.ColPath.Caption = "path";
            this.ColPath.FieldName = "Path";
            this.ColPath.Name = "ColPath";
            this.ColPath.Visible = true;
            this.ColPath.VisibleIndex = 9;
            // 
            // ColExtension
            // 
            this.ColExtension.Caption = "Extension";
            this.ColExtension.FieldName = "Extesion";
            this.ColExtension.Name = "ColExtension";
            this.ColExtension.Visible = true;
            this.ColExtension.VisibleIndex = 10;
            // 
            // ColKeyRing
            // 
            this.ColKeyRing.Caption = "keyring";
            this.ColKeyRing.FieldName = "KeyRing";
            this.ColKeyRing.Name = "ColKeyRing";
            this.ColKeyRing.Visible = true;
            this.ColKeyRing.VisibleIndex = 11;
            // 
            // ColFillInbox
            // 
            this.ColFillInbox.Caption = "fill inbox";
            this.ColFillInbox.FieldName = "FillInbox";
            this.ColFillInbox.Name = "ColFillInbox";
            this.ColFillInbox.Visible = true;
            this.ColFillInbox.VisibleIndex = 12;
            // 
            // pInDir
            // 
            this.pInDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pInDir.Location = new System.Drawing.Point(13, 311);
            this.pInDir.Name = "pInDir";
            this.pInDir.Size = new System.Drawing.Size(64, 65);
            // 
            // labelDir
            // 
            this.labelDir.AutoSize = true;
            this.labelDir.Location = new System.Drawing.Point(13, 379);
            this.labelDir.Name = "labelDir";
            this.labelDir.Text = "VERZEICHNIS";
            this.panel2.Controls.Add(this.pInDir);
            this.panel2.Controls.Add(this.labelDir);
            // 
            // pInMail
            // 
            this.pInMail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pInMail.Location = new System.Drawing.Point(83, 311);
            this.pInMail.Name = "pInMail";
            this.pInMail.Size = new System.Drawing.Size(64, 65);
            // 
            // labelMail
            // 
            this.labelMail.AutoSize = true;
            this.labelMail.Location = new System.Drawing.Point(83, 379);
            this.labelMail.Name = "labelMail";
            this.labelMail.Text = "EMAIL";
            this.panel2.Controls.Add(this.pInMail);
            this.panel2.Controls.Add(this.labelMail);
            // 
            // pInHttp
            // 
            this.pInHttp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pInHttp.Location = new System.Drawing.Point(153, 311);
            this.pInHttp.Name = "pInHttp";
            this.pInHttp.Size = new System.Drawing.Size(64, 65);
            // 
            // labelHttp
            // 
            this.labelHttp.AutoSize = true;
            this.labelHttp.Location = new System.Drawing.Point(153, 379);
            this.labelHttp.Name = "labelHttp";
            this.labelHttp.Text = "HTTP";
            this.panel2.Controls.Add(this.pInHttp);
            this.panel2.Controls.Add(this.labelHttp);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.labelTitle);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // gridControlInbound
            // 
            this.gridControlInbound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlInbound.MainView = this.gridViewInbound;
            this.gridControlInbound.Name = "gridControlInbound";
            this.gridControlInbound.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemPictureEdit1 });
            this.gridControlInbound.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewInbound });
            this.gridControlInbound.DoubleClick += new System.EventHandler(this.gridControlInbound_DoubleClick);
            // 
            // gridViewInbound
            // 
            this.gridViewInbound.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.ColId, this.ColWay, this.ColName, this.ColMessageTyp, this.ColServer, this.ColPort, this.ColUser, this.ColPassword, this.ColInstitute, this.ColPath, this.ColExtension, this.ColKeyRing, this.ColFillInbox });
            this.gridViewInbound.GridControl = this.gridControlInbound;
            this.gridViewInbound.Name = "gridViewInbound";
            this.gridViewInbound.OptionsBehavior.Editable = false;
            this.gridViewInbound.OptionsBehavior.ReadOnly = true;
            this.gridViewInbound.OptionsSelection.MultiSelect = true;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // btDelete
            // 
            this.btDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btDelete.Name = "btDelete";
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridControlInbound, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btDelete, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 430F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            // 
            // GInbound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GInbound";
            this.Size = new System.Drawing.Size(846, 615);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlInbound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInbound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private DevExpress.XtraGrid.GridControl gridControlInbound;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInbound;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.Button btDelete;
        private DevExpress.XtraGrid.Columns.GridColumn ColId;
        private DevExpress.XtraGrid.Columns.GridColumn ColWay;
        private DevExpress.XtraGrid.Columns.GridColumn ColName;
        private DevExpress.XtraGrid.Columns.GridColumn ColMessageTyp;
        private DevExpress.XtraGrid.Columns.GridColumn ColServer;
        private DevExpress.XtraGrid.Columns.GridColumn ColPort;
        private DevExpress.XtraGrid.Columns.GridColumn ColUser;
        private DevExpress.XtraGrid.Columns.GridColumn ColPassword;
        private DevExpress.XtraGrid.Columns.GridColumn ColInstitute;
        private DevExpress.XtraGrid.Columns.GridColumn ColPath;
        private DevExpress.XtraGrid.Columns.GridColumn ColExtension;
        private DevExpress.XtraGrid.Columns.GridColumn ColKeyRing;
        private DevExpress.XtraGrid.Columns.GridColumn ColFillInbox;
        private System.Windows.Forms.Panel pInDir;
        private System.Windows.Forms.Label labelDir;
        private System.Windows.Forms.Panel pInMail;
        private System.Windows.Forms.Label labelMail;
        private System.Windows.Forms.Panel pInHttp;
        private System.Windows.Forms.Label labelHttp;
    }
}
