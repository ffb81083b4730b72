namespace Messenger.UserControls.GOutbound {
    partial class OutboundHttp {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutboundHttp));
			this._labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this._labelInfo = new System.Windows.Forms.Label();
			this.TextEditUploadField = new DevExpress.XtraEditors.TextEdit();
			this._labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._textWardPath = new DevExpress.XtraEditors.TextEdit();
			this._textSenderPath = new DevExpress.XtraEditors.TextEdit();
			this._labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this._labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this._groupBox1 = new System.Windows.Forms.GroupBox();
			this.TextEditHttpPostLink = new DevExpress.XtraEditors.MRUEdit();
			this._searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
			this._searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this._labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.ComboBoxEditType = new System.Windows.Forms.ComboBox();
			this._labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this._labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this._tePassword = new DevExpress.XtraEditors.TextEdit();
			this._teUser = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
			this._gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this._simpleButtonSaveMail = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.TextEditUploadField.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textWardPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textSenderPath.Properties)).BeginInit();
			this._groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TextEditHttpPostLink.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._searchLookUpEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._searchLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._tePassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._teUser.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _labelControl8
			// 
			this._labelControl8.Location = new System.Drawing.Point(6, 48);
			this._labelControl8.Name = "_labelControl8";
			this._labelControl8.Size = new System.Drawing.Size(79, 13);
			this._labelControl8.TabIndex = 58;
			this._labelControl8.Text = "Http-Server URL";
			// 
			// _labelInfo
			// 
			this._labelInfo.Location = new System.Drawing.Point(241, 24);
			this._labelInfo.Name = "_labelInfo";
			this._labelInfo.Size = new System.Drawing.Size(168, 100);
			this._labelInfo.TabIndex = 59;
			// 
			// TextEditUploadField
			// 
			this.TextEditUploadField.Location = new System.Drawing.Point(104, 71);
			this.TextEditUploadField.Name = "TextEditUploadField";
			this.TextEditUploadField.Size = new System.Drawing.Size(120, 20);
			this.TextEditUploadField.TabIndex = 66;
			// 
			// _labelControl1
			// 
			this._labelControl1.Location = new System.Drawing.Point(6, 74);
			this._labelControl1.Name = "_labelControl1";
			this._labelControl1.Size = new System.Drawing.Size(53, 13);
			this._labelControl1.TabIndex = 67;
			this._labelControl1.Text = "Uploadfield";
			// 
			// _textWardPath
			// 
			this._textWardPath.Location = new System.Drawing.Point(104, 123);
			this._textWardPath.Name = "_textWardPath";
			this._textWardPath.Size = new System.Drawing.Size(120, 20);
			this._textWardPath.TabIndex = 69;
			// 
			// _textSenderPath
			// 
			this._textSenderPath.Location = new System.Drawing.Point(104, 97);
			this._textSenderPath.Name = "_textSenderPath";
			this._textSenderPath.Size = new System.Drawing.Size(120, 20);
			this._textSenderPath.TabIndex = 68;
			// 
			// _labelControl7
			// 
			this._labelControl7.Location = new System.Drawing.Point(6, 126);
			this._labelControl7.Name = "_labelControl7";
			this._labelControl7.Size = new System.Drawing.Size(67, 13);
			this._labelControl7.TabIndex = 71;
			this._labelControl7.Text = "Fachabteilung";
			// 
			// _labelControl6
			// 
			this._labelControl6.Location = new System.Drawing.Point(6, 100);
			this._labelControl6.Name = "_labelControl6";
			this._labelControl6.Size = new System.Drawing.Size(75, 13);
			this._labelControl6.TabIndex = 70;
			this._labelControl6.Text = "Einsenderkürzel";
			// 
			// _groupBox1
			// 
			this._groupBox1.Controls.Add(this.simpleButtonUpdate);
			this._groupBox1.Controls.Add(this.TextEditHttpPostLink);
			this._groupBox1.Controls.Add(this._searchLookUpEdit1);
			this._groupBox1.Controls.Add(this._labelControl5);
			this._groupBox1.Controls.Add(this._labelControl4);
			this._groupBox1.Controls.Add(this.ComboBoxEditType);
			this._groupBox1.Controls.Add(this._labelControl3);
			this._groupBox1.Controls.Add(this._labelControl2);
			this._groupBox1.Controls.Add(this._tePassword);
			this._groupBox1.Controls.Add(this._teUser);
			this._groupBox1.Controls.Add(this._labelControl8);
			this._groupBox1.Controls.Add(this._textWardPath);
			this._groupBox1.Controls.Add(this._simpleButtonSaveMail);
			this._groupBox1.Controls.Add(this._textSenderPath);
			this._groupBox1.Controls.Add(this._labelControl7);
			this._groupBox1.Controls.Add(this._labelControl6);
			this._groupBox1.Controls.Add(this._labelControl1);
			this._groupBox1.Controls.Add(this.TextEditUploadField);
			this._groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._groupBox1.ForeColor = System.Drawing.Color.Black;
			this._groupBox1.Location = new System.Drawing.Point(3, 3);
			this._groupBox1.Name = "_groupBox1";
			this._groupBox1.Size = new System.Drawing.Size(230, 293);
			this._groupBox1.TabIndex = 73;
			this._groupBox1.TabStop = false;
			this._groupBox1.Text = "H T T P";
			// 
			// TextEditHttpPostLink
			// 
			this.TextEditHttpPostLink.Location = new System.Drawing.Point(104, 45);
			this.TextEditHttpPostLink.Name = "TextEditHttpPostLink";
			this.TextEditHttpPostLink.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TextEditHttpPostLink.Size = new System.Drawing.Size(120, 20);
			this.TextEditHttpPostLink.TabIndex = 74;
			// 
			// _searchLookUpEdit1
			// 
			this._searchLookUpEdit1.EditValue = "[ Nicht verschlüsseln ]#";
			this._searchLookUpEdit1.Location = new System.Drawing.Point(104, 200);
			this._searchLookUpEdit1.Name = "_searchLookUpEdit1";
			this._searchLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._searchLookUpEdit1.Properties.NullText = "[ Nicht verschlüsseln ]";
			this._searchLookUpEdit1.Properties.PopupView = this._searchLookUpEdit1View;
			this._searchLookUpEdit1.Size = new System.Drawing.Size(120, 20);
			this._searchLookUpEdit1.TabIndex = 74;
			// 
			// _searchLookUpEdit1View
			// 
			this._searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._gridColumnName,
            this._gridColumnEmail,
            this._gridColumnDescription});
			this._searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this._searchLookUpEdit1View.Name = "_searchLookUpEdit1View";
			this._searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			// 
			// _labelControl5
			// 
			this._labelControl5.Location = new System.Drawing.Point(6, 21);
			this._labelControl5.Name = "_labelControl5";
			this._labelControl5.Size = new System.Drawing.Size(64, 13);
			this._labelControl5.TabIndex = 74;
			this._labelControl5.Text = "Write-Format";
			// 
			// _labelControl4
			// 
			this._labelControl4.Location = new System.Drawing.Point(6, 203);
			this._labelControl4.Name = "_labelControl4";
			this._labelControl4.Size = new System.Drawing.Size(52, 13);
			this._labelControl4.TabIndex = 76;
			this._labelControl4.Text = "Empfänger";
			// 
			// ComboBoxEditType
			// 
			this.ComboBoxEditType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxEditType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ComboBoxEditType.FormattingEnabled = true;
			this.ComboBoxEditType.Items.AddRange(new object[] {
            "File",
            "DL-Webserver"});
			this.ComboBoxEditType.Location = new System.Drawing.Point(104, 18);
			this.ComboBoxEditType.Name = "ComboBoxEditType";
			this.ComboBoxEditType.Size = new System.Drawing.Size(120, 21);
			this.ComboBoxEditType.TabIndex = 75;
			// 
			// _labelControl3
			// 
			this._labelControl3.Location = new System.Drawing.Point(6, 177);
			this._labelControl3.Name = "_labelControl3";
			this._labelControl3.Size = new System.Drawing.Size(44, 13);
			this._labelControl3.TabIndex = 75;
			this._labelControl3.Text = "Passwort";
			// 
			// _labelControl2
			// 
			this._labelControl2.Location = new System.Drawing.Point(6, 151);
			this._labelControl2.Name = "_labelControl2";
			this._labelControl2.Size = new System.Drawing.Size(43, 13);
			this._labelControl2.TabIndex = 74;
			this._labelControl2.Text = "Benutzer";
			// 
			// _tePassword
			// 
			this._tePassword.Location = new System.Drawing.Point(104, 174);
			this._tePassword.Name = "_tePassword";
			this._tePassword.Properties.PasswordChar = '*';
			this._tePassword.Size = new System.Drawing.Size(120, 20);
			this._tePassword.TabIndex = 73;
			// 
			// _teUser
			// 
			this._teUser.Location = new System.Drawing.Point(104, 148);
			this._teUser.Name = "_teUser";
			this._teUser.Size = new System.Drawing.Size(120, 20);
			this._teUser.TabIndex = 72;
			// 
			// simpleButtonUpdate
			// 
			this.simpleButtonUpdate.ImageOptions.Image = global::Messenger.Properties.Resources.save_edit_16x16;
			this.simpleButtonUpdate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
			this.simpleButtonUpdate.Location = new System.Drawing.Point(104, 256);
			this.simpleButtonUpdate.Name = "simpleButtonUpdate";
			this.simpleButtonUpdate.Size = new System.Drawing.Size(120, 23);
			this.simpleButtonUpdate.TabIndex = 77;
			this.simpleButtonUpdate.Text = "Update";
			this.simpleButtonUpdate.Visible = false;
			this.simpleButtonUpdate.Click += new System.EventHandler(this.simpleButtonUpdate_Click);
			// 
			// _gridColumnName
			// 
			this._gridColumnName.Caption = "Name";
			this._gridColumnName.FieldName = "Name";
			this._gridColumnName.Name = "_gridColumnName";
			this._gridColumnName.OptionsColumn.AllowEdit = false;
			this._gridColumnName.Visible = true;
			this._gridColumnName.VisibleIndex = 0;
			// 
			// _gridColumnEmail
			// 
			this._gridColumnEmail.Caption = "E-Mail";
			this._gridColumnEmail.FieldName = "Email";
			this._gridColumnEmail.Name = "_gridColumnEmail";
			this._gridColumnEmail.OptionsColumn.AllowEdit = false;
			this._gridColumnEmail.Visible = true;
			this._gridColumnEmail.VisibleIndex = 1;
			// 
			// _gridColumnDescription
			// 
			this._gridColumnDescription.Caption = "Info";
			this._gridColumnDescription.FieldName = "Description";
			this._gridColumnDescription.Name = "_gridColumnDescription";
			this._gridColumnDescription.OptionsColumn.AllowEdit = false;
			this._gridColumnDescription.Visible = true;
			this._gridColumnDescription.VisibleIndex = 2;
			// 
			// _simpleButtonSaveMail
			// 
			this._simpleButtonSaveMail.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("_simpleButtonSaveMail.ImageOptions.Image")));
			this._simpleButtonSaveMail.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
			this._simpleButtonSaveMail.Location = new System.Drawing.Point(104, 227);
			this._simpleButtonSaveMail.Name = "_simpleButtonSaveMail";
			this._simpleButtonSaveMail.Size = new System.Drawing.Size(120, 23);
			this._simpleButtonSaveMail.TabIndex = 57;
			this._simpleButtonSaveMail.Text = "Add";
			this._simpleButtonSaveMail.Click += new System.EventHandler(this.button1_Click);
			// 
			// OutboundHttp
			// 
			this.Controls.Add(this._groupBox1);
			this.Controls.Add(this._labelInfo);
			this.Name = "OutboundHttp";
			this.Size = new System.Drawing.Size(457, 299);
			((System.ComponentModel.ISupportInitialize)(this.TextEditUploadField.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textWardPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textSenderPath.Properties)).EndInit();
			this._groupBox1.ResumeLayout(false);
			this._groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TextEditHttpPostLink.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._searchLookUpEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._searchLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._tePassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._teUser.Properties)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

        private DevExpress.XtraEditors.SimpleButton _simpleButtonSaveMail;
        private System.Windows.Forms.Label _labelInfo;
        public DevExpress.XtraEditors.TextEdit TextEditUploadField;
        private DevExpress.XtraEditors.LabelControl _labelControl1;
        private DevExpress.XtraEditors.TextEdit _textWardPath;
        private DevExpress.XtraEditors.TextEdit _textSenderPath;
        private DevExpress.XtraEditors.LabelControl _labelControl7;
        private DevExpress.XtraEditors.LabelControl _labelControl6;
        private System.Windows.Forms.GroupBox _groupBox1;
        private DevExpress.XtraEditors.LabelControl _labelControl3;
        private DevExpress.XtraEditors.LabelControl _labelControl2;
        private DevExpress.XtraEditors.TextEdit _tePassword;
        private DevExpress.XtraEditors.TextEdit _teUser;
        private DevExpress.XtraEditors.LabelControl _labelControl4;
        private DevExpress.XtraEditors.LabelControl _labelControl5;
        public System.Windows.Forms.ComboBox ComboBoxEditType;
        private DevExpress.XtraEditors.SearchLookUpEdit _searchLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView _searchLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn _gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn _gridColumnEmail;
        private DevExpress.XtraGrid.Columns.GridColumn _gridColumnDescription;
        private DevExpress.XtraEditors.MRUEdit TextEditHttpPostLink;
        private DevExpress.XtraEditors.LabelControl _labelControl8;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdate;
    }
}
