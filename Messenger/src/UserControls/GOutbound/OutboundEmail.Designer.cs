namespace Messenger.UserControls.GOutbound
{
    partial class OutboundEmail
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutboundEmail));
            this.comboBoxInBound = new System.Windows.Forms.ComboBox();
            this.labelControl50 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSaveMail = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.textEditMailPort = new DevExpress.XtraEditors.TextEdit();
            this.checkEditMailSLL = new DevExpress.XtraEditors.CheckEdit();
            this.textEditMailWard = new DevExpress.XtraEditors.TextEdit();
            this.textEditMailSender = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.textEditMailUser = new DevExpress.XtraEditors.TextEdit();
            this.textEditMailPassword = new DevExpress.XtraEditors.TextEdit();
            this.infoLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.textEditMailserver = new DevExpress.XtraEditors.MRUEdit();
            this.textEditMailBody = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSLL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailWard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailSender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailPassword.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailserver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxInBound
            // 
            this.comboBoxInBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInBound.Enabled = false;
            this.comboBoxInBound.FormattingEnabled = true;
            this.comboBoxInBound.Location = new System.Drawing.Point(265, 156);
            this.comboBoxInBound.Name = "comboBoxInBound";
            this.comboBoxInBound.Size = new System.Drawing.Size(119, 21);
            this.comboBoxInBound.TabIndex = 51;
            this.comboBoxInBound.Visible = false;
            // 
            // labelControl50
            // 
            this.labelControl50.Location = new System.Drawing.Point(6, 126);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(52, 13);
            this.labelControl50.TabIndex = 62;
            this.labelControl50.Text = "Empfänger";
            // 
            // simpleButtonSaveMail
            // 
            this.simpleButtonSaveMail.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonSaveMail.ImageOptions.Image")));
            this.simpleButtonSaveMail.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonSaveMail.Location = new System.Drawing.Point(88, 228);
            this.simpleButtonSaveMail.Name = "simpleButtonSaveMail";
            this.simpleButtonSaveMail.Size = new System.Drawing.Size(159, 23);
            this.simpleButtonSaveMail.TabIndex = 54;
            this.simpleButtonSaveMail.Text = "Add";
            this.simpleButtonSaveMail.Click += new System.EventHandler(this.simpleButtonSaveMail_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(6, 103);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(20, 13);
            this.labelControl11.TabIndex = 61;
            this.labelControl11.Text = "Port";
            // 
            // textEditMailPort
            // 
            this.textEditMailPort.Location = new System.Drawing.Point(88, 99);
            this.textEditMailPort.Name = "textEditMailPort";
            this.textEditMailPort.Size = new System.Drawing.Size(59, 20);
            this.textEditMailPort.TabIndex = 49;
            // 
            // checkEditMailSLL
            // 
            this.checkEditMailSLL.Location = new System.Drawing.Point(154, 100);
            this.checkEditMailSLL.Name = "checkEditMailSLL";
            this.checkEditMailSLL.Properties.Caption = "ssl";
            this.checkEditMailSLL.Size = new System.Drawing.Size(33, 19);
            this.checkEditMailSLL.TabIndex = 60;
            // 
            // textEditMailWard
            // 
            this.textEditMailWard.Location = new System.Drawing.Point(88, 176);
            this.textEditMailWard.Name = "textEditMailWard";
            this.textEditMailWard.Size = new System.Drawing.Size(159, 20);
            this.textEditMailWard.TabIndex = 53;
            // 
            // textEditMailSender
            // 
            this.textEditMailSender.Location = new System.Drawing.Point(88, 150);
            this.textEditMailSender.Name = "textEditMailSender";
            this.textEditMailSender.Size = new System.Drawing.Size(159, 20);
            this.textEditMailSender.TabIndex = 52;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 179);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(67, 13);
            this.labelControl3.TabIndex = 59;
            this.labelControl3.Text = "Fachabteilung";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 153);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(75, 13);
            this.labelControl4.TabIndex = 58;
            this.labelControl4.Text = "Einsenderkürzel";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(4, 24);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(32, 13);
            this.labelControl8.TabIndex = 55;
            this.labelControl8.Text = "Server";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(4, 50);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(69, 13);
            this.labelControl9.TabIndex = 56;
            this.labelControl9.Text = "Benutzername";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(6, 76);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(44, 13);
            this.labelControl10.TabIndex = 57;
            this.labelControl10.Text = "Passwort";
            // 
            // textEditMailUser
            // 
            this.textEditMailUser.Location = new System.Drawing.Point(88, 47);
            this.textEditMailUser.Name = "textEditMailUser";
            this.textEditMailUser.Size = new System.Drawing.Size(159, 20);
            this.textEditMailUser.TabIndex = 47;
            // 
            // textEditMailPassword
            // 
            this.textEditMailPassword.Location = new System.Drawing.Point(88, 73);
            this.textEditMailPassword.Name = "textEditMailPassword";
            this.textEditMailPassword.Properties.PasswordChar = '*';
            this.textEditMailPassword.Size = new System.Drawing.Size(159, 20);
            this.textEditMailPassword.TabIndex = 48;
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(262, 27);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(168, 69);
            this.infoLabel.TabIndex = 69;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButtonUpdate);
            this.groupBox1.Controls.Add(this.textEditMailserver);
            this.groupBox1.Controls.Add(this.textEditMailBody);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.searchLookUpEdit1);
            this.groupBox1.Controls.Add(this.labelControl8);
            this.groupBox1.Controls.Add(this.textEditMailPassword);
            this.groupBox1.Controls.Add(this.textEditMailUser);
            this.groupBox1.Controls.Add(this.labelControl10);
            this.groupBox1.Controls.Add(this.labelControl9);
            this.groupBox1.Controls.Add(this.labelControl50);
            this.groupBox1.Controls.Add(this.simpleButtonSaveMail);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.labelControl11);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.textEditMailPort);
            this.groupBox1.Controls.Add(this.textEditMailSender);
            this.groupBox1.Controls.Add(this.checkEditMailSLL);
            this.groupBox1.Controls.Add(this.textEditMailWard);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(253, 286);
            this.groupBox1.TabIndex = 71;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "E - M A I L";
            // 
            // simpleButtonUpdate
            // 
            this.simpleButtonUpdate.ImageOptions.Image = global::Messenger.Properties.Resources.save_edit_16x16;
            this.simpleButtonUpdate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonUpdate.Location = new System.Drawing.Point(88, 257);
            this.simpleButtonUpdate.Name = "simpleButtonUpdate";
            this.simpleButtonUpdate.Size = new System.Drawing.Size(159, 23);
            this.simpleButtonUpdate.TabIndex = 75;
            this.simpleButtonUpdate.Text = "Update";
            this.simpleButtonUpdate.Visible = false;
            this.simpleButtonUpdate.Click += new System.EventHandler(this.simpleButtonUpdate_Click);
            // 
            // textEditMailserver
            // 
            this.textEditMailserver.Location = new System.Drawing.Point(88, 21);
            this.textEditMailserver.Name = "textEditMailserver";
            this.textEditMailserver.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEditMailserver.Size = new System.Drawing.Size(159, 20);
            this.textEditMailserver.TabIndex = 72;
            // 
            // textEditMailBody
            // 
            this.textEditMailBody.Location = new System.Drawing.Point(88, 202);
            this.textEditMailBody.Name = "textEditMailBody";
            this.textEditMailBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditMailBody.Size = new System.Drawing.Size(159, 20);
            this.textEditMailBody.TabIndex = 72;
            this.textEditMailBody.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 205);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 74;
            this.labelControl1.Text = "E-Mail Text";
            // 
            // searchLookUpEdit1
            // 
            this.searchLookUpEdit1.EditValue = "[ Nicht verschlüsseln ]#";
            this.searchLookUpEdit1.Location = new System.Drawing.Point(88, 125);
            this.searchLookUpEdit1.Name = "searchLookUpEdit1";
            this.searchLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLookUpEdit1.Properties.NullText = "[ Nicht verschlüsseln ]";
            this.searchLookUpEdit1.Properties.PopupView = this.searchLookUpEdit1View;
            this.searchLookUpEdit1.Size = new System.Drawing.Size(159, 20);
            this.searchLookUpEdit1.TabIndex = 72;
            // 
            // searchLookUpEdit1View
            // 
            this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnEmail,
            this.gridColumnDescription});
            this.searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            this.searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = "Name";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            // 
            // gridColumnEmail
            // 
            this.gridColumnEmail.Caption = "E-Mail";
            this.gridColumnEmail.FieldName = "Email";
            this.gridColumnEmail.Name = "gridColumnEmail";
            this.gridColumnEmail.OptionsColumn.AllowEdit = false;
            this.gridColumnEmail.Visible = true;
            this.gridColumnEmail.VisibleIndex = 1;
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.Caption = "Info";
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            this.gridColumnDescription.OptionsColumn.AllowEdit = false;
            this.gridColumnDescription.Visible = true;
            this.gridColumnDescription.VisibleIndex = 2;
            // 
            // OutboundEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.comboBoxInBound);
            this.Name = "OutboundEmail";
            this.Size = new System.Drawing.Size(440, 292);
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSLL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailWard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailSender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailPassword.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailserver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl50;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSaveMail;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit textEditMailPort;
        private DevExpress.XtraEditors.CheckEdit checkEditMailSLL;
        private DevExpress.XtraEditors.TextEdit textEditMailWard;
        private DevExpress.XtraEditors.TextEdit textEditMailSender;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit textEditMailUser;
        private DevExpress.XtraEditors.TextEdit textEditMailPassword;
        public System.Windows.Forms.ComboBox comboBoxInBound;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit textEditMailBody;
        private DevExpress.XtraEditors.MRUEdit textEditMailserver;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdate;
    }
}
