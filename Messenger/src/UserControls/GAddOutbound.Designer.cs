namespace Messenger.UserControls {
    public partial class GAddOutbound : global::Messenger.UserControls.ASearchControlClient, global::DLLanguage.IDlTranslateable {

        /// <summary>
        /// Cleans up the resources.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GAddOutbound));
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            pOutDir = new System.Windows.Forms.Panel();
            pOutMail = new System.Windows.Forms.Panel();
            pOutPrinter = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            gridControlOutbound = new DevExpress.XtraGrid.GridControl();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            gridViewInBound = new DevExpress.XtraGrid.Views.Grid.GridView();
            ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Way = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            InboundName = new DevExpress.XtraGrid.Columns.GridColumn();
            MessageTyp = new DevExpress.XtraGrid.Columns.GridColumn();
            Server = new DevExpress.XtraGrid.Columns.GridColumn();
            Port = new DevExpress.XtraGrid.Columns.GridColumn();
            Username = new DevExpress.XtraGrid.Columns.GridColumn();
            Password = new DevExpress.XtraGrid.Columns.GridColumn();
            Institute = new DevExpress.XtraGrid.Columns.GridColumn();
            Ward = new DevExpress.XtraGrid.Columns.GridColumn();
            Path = new DevExpress.XtraGrid.Columns.GridColumn();
            Printer = new DevExpress.XtraGrid.Columns.GridColumn();
            KeyRing = new DevExpress.XtraGrid.Columns.GridColumn();
            MessageTypImage = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            button1 = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel2 = new System.Windows.Forms.Panel();
            searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelNoInbox = new System.Windows.Forms.Panel();
            label8 = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label3 = new System.Windows.Forms.Label();
            pOutPrint = new System.Windows.Forms.Panel();
            label6 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            pOutMobile = new System.Windows.Forms.Panel();
            panelWithInbox = new System.Windows.Forms.Panel();
            pictureBoxArrowRight = new System.Windows.Forms.PictureBox();
            label7 = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            labelPostfach = new System.Windows.Forms.Label();
            pictureBoxMail = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)gridControlOutbound).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridViewInBound).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemImageEdit1).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)searchLookUpEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchLookUpEdit1View).BeginInit();
            panelNoInbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panelWithInbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxArrowRight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxMail).BeginInit();
            SuspendLayout();
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 329);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(73, 13);
            label4.TabIndex = 44;
            label4.Text = "VERZEICHNIS";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(167, 329);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(37, 13);
            label5.TabIndex = 43;
            label5.Text = "EMAIL";
            // 
            // pOutDir
            // 
            pOutDir.BackgroundImage = (System.Drawing.Image)resources.GetObject("pOutDir.BackgroundImage");
            pOutDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pOutDir.Location = new System.Drawing.Point(13, 261);
            pOutDir.Name = "pOutDir";
            pOutDir.Size = new System.Drawing.Size(64, 65);
            pOutDir.TabIndex = 46;
            // 
            // pOutMail
            // 
            pOutMail.BackgroundImage = (System.Drawing.Image)resources.GetObject("pOutMail.BackgroundImage");
            pOutMail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pOutMail.Location = new System.Drawing.Point(153, 261);
            pOutMail.Name = "pOutMail";
            pOutMail.Size = new System.Drawing.Size(64, 65);
            pOutMail.TabIndex = 47;
            // 
            // pOutPrinter
            // 
            pOutPrinter.BackgroundImage = (System.Drawing.Image)resources.GetObject("pOutPrinter.BackgroundImage");
            pOutPrinter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pOutPrinter.Location = new System.Drawing.Point(83, 261);
            pOutPrinter.Name = "pOutPrinter";
            pOutPrinter.Size = new System.Drawing.Size(64, 65);
            pOutPrinter.TabIndex = 48;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(97, 329);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(32, 13);
            label1.TabIndex = 49;
            label1.Text = "HTTP";
            // 
            // panel1
            // 
            panel1.Dock = System.Windows.Forms.DockStyle.Right;
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(473, 354);
            panel1.TabIndex = 50;
            panel1.ControlAdded += panel1_ControlAdded;
            // 
            // gridControlOutbound
            // 
            gridControlOutbound.ContextMenuStrip = contextMenuStrip1;
            gridControlOutbound.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlOutbound.Location = new System.Drawing.Point(3, 378);
            gridControlOutbound.MainView = gridViewInBound;
            gridControlOutbound.Name = "gridControlOutbound";
            gridControlOutbound.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemImageEdit1, repositoryItemPictureEdit1 });
            gridControlOutbound.Size = new System.Drawing.Size(840, 206);
            gridControlOutbound.TabIndex = 51;
            gridControlOutbound.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewInBound });
            gridControlOutbound.DoubleClick += gridControlOutbound_DoubleClick;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem1 });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(256, 26);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Image = (System.Drawing.Image)resources.GetObject("toolStripMenuItem1.Image");
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(255, 22);
            toolStripMenuItem1.Text = "Empfänger Konfiguration erstellen";
            toolStripMenuItem1.Click += toolStripMenuItem1_Click;
            // 
            // gridViewInBound
            // 
            gridViewInBound.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { ID, Way, InboundName, MessageTyp, Server, Port, Username, Password, Institute, Ward, Path, Printer, KeyRing, MessageTypImage });
            gridViewInBound.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            gridViewInBound.GridControl = gridControlOutbound;
            gridViewInBound.GroupCount = 1;
            gridViewInBound.Name = "gridViewInBound";
            gridViewInBound.OptionsBehavior.Editable = false;
            gridViewInBound.OptionsBehavior.ReadOnly = true;
            gridViewInBound.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(InboundName, DevExpress.Data.ColumnSortOrder.Ascending) });
            gridViewInBound.CustomDrawGroupRow += gridViewInBound_CustomDrawGroupRow;
            gridViewInBound.DoubleClick += gridControlOutbound_DoubleClick;
            // 
            // ID
            // 
            ID.Caption = "ID";
            ID.FieldName = "Id";
            ID.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            ID.Name = "ID";
            ID.Visible = true;
            ID.VisibleIndex = 0;
            ID.Width = 63;
            // 
            // Way
            // 
            Way.Caption = "Way";
            Way.ColumnEdit = repositoryItemPictureEdit1;
            Way.FieldName = "WayImage";
            Way.Name = "Way";
            Way.Visible = true;
            Way.VisibleIndex = 1;
            Way.Width = 32;
            // 
            // repositoryItemPictureEdit1
            // 
            repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // InboundName
            // 
            InboundName.Caption = "inbound name";
            InboundName.FieldName = "InboundName";
            InboundName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            InboundName.Name = "InboundName";
            InboundName.Visible = true;
            InboundName.VisibleIndex = 11;
            // 
            // MessageTyp
            // 
            MessageTyp.Caption = "message type";
            MessageTyp.FieldName = "MessageTyp";
            MessageTyp.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            MessageTyp.Name = "MessageTyp";
            MessageTyp.Visible = true;
            MessageTyp.VisibleIndex = 3;
            MessageTyp.Width = 64;
            // 
            // Server
            // 
            Server.Caption = "server";
            Server.FieldName = "Server";
            Server.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Server.Name = "Server";
            Server.Visible = true;
            Server.VisibleIndex = 4;
            Server.Width = 64;
            // 
            // Port
            // 
            Port.Caption = "port";
            Port.FieldName = "Port";
            Port.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Port.Name = "Port";
            Port.Visible = true;
            Port.VisibleIndex = 5;
            Port.Width = 64;
            // 
            // Username
            // 
            Username.Caption = "username";
            Username.FieldName = "User";
            Username.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Username.Name = "Username";
            Username.Visible = true;
            Username.VisibleIndex = 6;
            Username.Width = 64;
            // 
            // Password
            // 
            Password.Caption = "password";
            Password.FieldName = "Password";
            Password.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Password.Name = "Password";
            Password.Visible = true;
            Password.VisibleIndex = 7;
            Password.Width = 64;
            // 
            // Institute
            // 
            Institute.Caption = "Institute";
            Institute.FieldName = "Institute";
            Institute.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Institute.Name = "Institute";
            Institute.Visible = true;
            Institute.VisibleIndex = 8;
            Institute.Width = 64;
            // 
            // Ward
            // 
            Ward.Caption = "Ward";
            Ward.FieldName = "Ward";
            Ward.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Ward.Name = "Ward";
            Ward.Visible = true;
            Ward.VisibleIndex = 9;
            Ward.Width = 64;
            // 
            // Path
            // 
            Path.Caption = "path";
            Path.FieldName = "Path";
            Path.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Path.Name = "Path";
            Path.Visible = true;
            Path.VisibleIndex = 10;
            Path.Width = 64;
            // 
            // Printer
            // 
            Printer.Caption = "Printer";
            Printer.FieldName = "Printer";
            Printer.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            Printer.Name = "Printer";
            Printer.Visible = true;
            Printer.VisibleIndex = 11;
            Printer.Width = 64;
            // 
            // KeyRing
            // 
            KeyRing.Caption = "keyring";
            KeyRing.FieldName = "KeyRing";
            KeyRing.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            KeyRing.Name = "KeyRing";
            KeyRing.Visible = true;
            KeyRing.VisibleIndex = 12;
            KeyRing.Width = 64;
            // 
            // MessageTypImage
            // 
            MessageTypImage.Caption = "Typ";
            MessageTypImage.ColumnEdit = repositoryItemPictureEdit1;
            MessageTypImage.FieldName = "MessageTypImage";
            MessageTypImage.Name = "MessageTypImage";
            MessageTypImage.Visible = true;
            MessageTypImage.VisibleIndex = 2;
            MessageTypImage.Width = 32;
            // 
            // repositoryItemImageEdit1
            // 
            repositoryItemImageEdit1.AutoHeight = false;
            repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // button1
            // 
            button1.Image = (System.Drawing.Image)resources.GetObject("button1.Image");
            button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button1.Location = new System.Drawing.Point(3, 590);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(172, 22);
            button1.TabIndex = 52;
            button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(button1, 0, 2);
            tableLayoutPanel1.Controls.Add(gridControlOutbound, 0, 1);
            tableLayoutPanel1.Controls.Add(panel2, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 375F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel1.Size = new System.Drawing.Size(846, 615);
            tableLayoutPanel1.TabIndex = 53;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            panel2.Controls.Add(searchLookUpEdit1);
            panel2.Controls.Add(panelNoInbox);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(pOutPrint);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(pOutMobile);
            panel2.Controls.Add(panel1);
            panel2.Controls.Add(pOutPrinter);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(pOutDir);
            panel2.Controls.Add(pOutMail);
            panel2.Controls.Add(panelWithInbox);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(840, 369);
            panel2.TabIndex = 53;
            // 
            // searchLookUpEdit1
            // 
            searchLookUpEdit1.EditValue = "[Import auswählen]";
            searchLookUpEdit1.Location = new System.Drawing.Point(13, 44);
            searchLookUpEdit1.Name = "searchLookUpEdit1";
            searchLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            searchLookUpEdit1.Properties.NullText = "[Import auswählen]";
            searchLookUpEdit1.Properties.PopupView = searchLookUpEdit1View;
            searchLookUpEdit1.Size = new System.Drawing.Size(342, 20);
            searchLookUpEdit1.TabIndex = 61;
            searchLookUpEdit1.EditValueChanged += searchLookUpEdit1_EditValueChanged;
            // 
            // searchLookUpEdit1View
            // 
            searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn3 });
            searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Name";
            gridColumn1.FieldName = "Name";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Beschreibung";
            gridColumn3.FieldName = "Description";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 1;
            // 
            // panelNoInbox
            // 
            panelNoInbox.Controls.Add(label8);
            panelNoInbox.Controls.Add(pictureBox1);
            panelNoInbox.Location = new System.Drawing.Point(132, 80);
            panelNoInbox.Name = "panelNoInbox";
            panelNoInbox.Size = new System.Drawing.Size(93, 175);
            panelNoInbox.TabIndex = 60;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(3, 146);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(88, 29);
            label8.TabIndex = 57;
            label8.Text = "Export";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = System.Drawing.Color.Transparent;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(21, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(52, 122);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 56;
            pictureBox1.TabStop = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(295, 328);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 13);
            label3.TabIndex = 58;
            label3.Text = "DRUCKER";
            // 
            // pOutPrint
            // 
            pOutPrint.BackgroundImage = (System.Drawing.Image)resources.GetObject("pOutPrint.BackgroundImage");
            pOutPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pOutPrint.Location = new System.Drawing.Point(293, 261);
            pOutPrint.Name = "pOutPrint";
            pOutPrint.Size = new System.Drawing.Size(64, 65);
            pOutPrint.TabIndex = 48;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(132, 12);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(87, 29);
            label6.TabIndex = 54;
            label6.Text = "Import";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(232, 329);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(44, 13);
            label2.TabIndex = 51;
            label2.Text = "MOBILE";
            // 
            // pOutMobile
            // 
            pOutMobile.BackgroundImage = (System.Drawing.Image)resources.GetObject("pOutMobile.BackgroundImage");
            pOutMobile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pOutMobile.Location = new System.Drawing.Point(223, 261);
            pOutMobile.Name = "pOutMobile";
            pOutMobile.Size = new System.Drawing.Size(64, 65);
            pOutMobile.TabIndex = 47;
            // 
            // panelWithInbox
            // 
            panelWithInbox.Controls.Add(pictureBoxArrowRight);
            panelWithInbox.Controls.Add(label7);
            panelWithInbox.Controls.Add(pictureBox2);
            panelWithInbox.Controls.Add(labelPostfach);
            panelWithInbox.Controls.Add(pictureBoxMail);
            panelWithInbox.Location = new System.Drawing.Point(39, 80);
            panelWithInbox.Name = "panelWithInbox";
            panelWithInbox.Size = new System.Drawing.Size(267, 175);
            panelWithInbox.TabIndex = 59;
            panelWithInbox.Visible = false;
            // 
            // pictureBoxArrowRight
            // 
            pictureBoxArrowRight.BackColor = System.Drawing.Color.Transparent;
            pictureBoxArrowRight.Image = (System.Drawing.Image)resources.GetObject("pictureBoxArrowRight.Image");
            pictureBoxArrowRight.Location = new System.Drawing.Point(80, 3);
            pictureBoxArrowRight.Name = "pictureBoxArrowRight";
            pictureBoxArrowRight.Size = new System.Drawing.Size(87, 70);
            pictureBoxArrowRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBoxArrowRight.TabIndex = 57;
            pictureBoxArrowRight.TabStop = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(3, 146);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(88, 29);
            label7.TabIndex = 55;
            label7.Text = "Export";
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = System.Drawing.Color.Transparent;
            pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new System.Drawing.Point(17, 3);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(52, 122);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox2.TabIndex = 56;
            pictureBox2.TabStop = false;
            // 
            // labelPostfach
            // 
            labelPostfach.AutoSize = true;
            labelPostfach.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelPostfach.Location = new System.Drawing.Point(154, 107);
            labelPostfach.Name = "labelPostfach";
            labelPostfach.Size = new System.Drawing.Size(113, 29);
            labelPostfach.TabIndex = 53;
            labelPostfach.Text = "Postfach";
            // 
            // pictureBoxMail
            // 
            pictureBoxMail.BackColor = System.Drawing.Color.Transparent;
            pictureBoxMail.Image = (System.Drawing.Image)resources.GetObject("pictureBoxMail.Image");
            pictureBoxMail.Location = new System.Drawing.Point(173, 32);
            pictureBoxMail.Name = "pictureBoxMail";
            pictureBoxMail.Size = new System.Drawing.Size(71, 72);
            pictureBoxMail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBoxMail.TabIndex = 52;
            pictureBoxMail.TabStop = false;
            // 
            // GAddOutbound
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            Controls.Add(tableLayoutPanel1);
            Name = "GAddOutbound";
            Size = new System.Drawing.Size(846, 615);
            ((System.ComponentModel.ISupportInitialize)gridControlOutbound).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridViewInBound).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemImageEdit1).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)searchLookUpEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchLookUpEdit1View).EndInit();
            panelNoInbox.ResumeLayout(false);
            panelNoInbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panelWithInbox.ResumeLayout(false);
            panelWithInbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxArrowRight).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxMail).EndInit();
            ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pOutDir;
        private System.Windows.Forms.Panel pOutMail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pOutPrinter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl gridControlOutbound;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInBound;
        private DevExpress.XtraGrid.Columns.GridColumn InboundName;
        private DevExpress.XtraGrid.Columns.GridColumn MessageTyp;
        private DevExpress.XtraGrid.Columns.GridColumn Server;
        private DevExpress.XtraGrid.Columns.GridColumn Port;
        private DevExpress.XtraGrid.Columns.GridColumn Username;
        private DevExpress.XtraGrid.Columns.GridColumn Password;
        private DevExpress.XtraGrid.Columns.GridColumn Institute;
        private DevExpress.XtraGrid.Columns.GridColumn Ward;
        private DevExpress.XtraGrid.Columns.GridColumn Path;
        private DevExpress.XtraGrid.Columns.GridColumn Printer;
        private DevExpress.XtraGrid.Columns.GridColumn ID;
        private DevExpress.XtraGrid.Columns.GridColumn KeyRing;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pOutMobile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxMail;
        private System.Windows.Forms.Label labelPostfach;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBoxArrowRight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pOutPrint;
        private System.Windows.Forms.Panel panelNoInbox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelWithInbox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn Way;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn MessageTypImage;
    }
}
