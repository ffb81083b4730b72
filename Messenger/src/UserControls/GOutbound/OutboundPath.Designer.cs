namespace Messenger.UserControls.GOutbound
{
    partial class OutboundPath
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelComboBoxEditType = new DevExpress.XtraEditors.LabelControl();
            this.ComboBoxEditType = new System.Windows.Forms.ComboBox();
            this.labelTextEditPath = new DevExpress.XtraEditors.LabelControl();
            this.textEditPath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelTextSenderPath = new DevExpress.XtraEditors.LabelControl();
            this.textSenderPath = new DevExpress.XtraEditors.TextEdit();
            this.labelTextWardPath = new DevExpress.XtraEditors.LabelControl();
            this.textWardPath = new DevExpress.XtraEditors.TextEdit();
            this.labelTextEditPathUsername = new DevExpress.XtraEditors.LabelControl();
            this.textEditPathUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelTextEditPathPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPathPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelTextEditSemaphore = new DevExpress.XtraEditors.LabelControl();
            this.textEditSemaphore = new DevExpress.XtraEditors.TextEdit();
            this.labelTextEditBarcodeTypes = new DevExpress.XtraEditors.LabelControl();
            this.textEditBarcodeTypes = new DevExpress.XtraEditors.TextEdit();
            this.labelSearchLookUpEdit1 = new DevExpress.XtraEditors.LabelControl();
            this.searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.checkEditOverwrite = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonAddInbound = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelComboBoxEditType
            // 
            this.labelComboBoxEditType.Location = new System.Drawing.Point(5, 24);
            this.labelComboBoxEditType.Name = "labelComboBoxEditType";
            this.labelComboBoxEditType.Text = "Write-Format";
            // 
            // ComboBoxEditType
            // 
            this.ComboBoxEditType.Location = new System.Drawing.Point(105, 21);
            this.ComboBoxEditType.Name = "ComboBoxEditType";
            this.ComboBoxEditType.Size = new System.Drawing.Size(140, 20);
            this.ComboBoxEditType.TabIndex = 40;
            this.ComboBoxEditType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxEditType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditType_SelectedIndexChanged);
            // 
            // labelTextEditPath
            // 
            this.labelTextEditPath.Location = new System.Drawing.Point(5, 50);
            this.labelTextEditPath.Name = "labelTextEditPath";
            this.labelTextEditPath.Text = "Verzeichnis";
            // 
            // textEditPath
            // 
            this.textEditPath.Location = new System.Drawing.Point(105, 47);
            this.textEditPath.Name = "textEditPath";
            this.textEditPath.Size = new System.Drawing.Size(140, 20);
            this.textEditPath.TabIndex = 41;
            this.textEditPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditPath_ButtonClick);
            // 
            // labelTextSenderPath
            // 
            this.labelTextSenderPath.Location = new System.Drawing.Point(5, 76);
            this.labelTextSenderPath.Name = "labelTextSenderPath";
            this.labelTextSenderPath.Text = "Einsenderkürzel";
            // 
            // textSenderPath
            // 
            this.textSenderPath.Location = new System.Drawing.Point(105, 73);
            this.textSenderPath.Name = "textSenderPath";
            this.textSenderPath.Size = new System.Drawing.Size(140, 20);
            this.textSenderPath.TabIndex = 42;
            // 
            // labelTextWardPath
            // 
            this.labelTextWardPath.Location = new System.Drawing.Point(5, 102);
            this.labelTextWardPath.Name = "labelTextWardPath";
            this.labelTextWardPath.Text = "Fachabteilung";
            // 
            // textWardPath
            // 
            this.textWardPath.Location = new System.Drawing.Point(105, 99);
            this.textWardPath.Name = "textWardPath";
            this.textWardPath.Size = new System.Drawing.Size(140, 20);
            this.textWardPath.TabIndex = 43;
            // 
            // labelTextEditPathUsername
            // 
            this.labelTextEditPathUsername.Location = new System.Drawing.Point(5, 128);
            this.labelTextEditPathUsername.Name = "labelTextEditPathUsername";
            this.labelTextEditPathUsername.Text = "Benutzername";
            // 
            // textEditPathUsername
            // 
            this.textEditPathUsername.Location = new System.Drawing.Point(105, 125);
            this.textEditPathUsername.Name = "textEditPathUsername";
            this.textEditPathUsername.Size = new System.Drawing.Size(140, 20);
            this.textEditPathUsername.TabIndex = 44;
            // 
            // labelTextEditPathPassword
            // 
            this.labelTextEditPathPassword.Location = new System.Drawing.Point(5, 154);
            this.labelTextEditPathPassword.Name = "labelTextEditPathPassword";
            this.labelTextEditPathPassword.Text = "Passwort";
            // 
            // textEditPathPassword
            // 
            this.textEditPathPassword.Location = new System.Drawing.Point(105, 151);
            this.textEditPathPassword.Name = "textEditPathPassword";
            this.textEditPathPassword.Size = new System.Drawing.Size(140, 20);
            this.textEditPathPassword.TabIndex = 45;
            this.textEditPathPassword.Properties.PasswordChar = '*';
            // 
            // labelTextEditSemaphore
            // 
            this.labelTextEditSemaphore.Location = new System.Drawing.Point(5, 180);
            this.labelTextEditSemaphore.Name = "labelTextEditSemaphore";
            this.labelTextEditSemaphore.Text = "Semaphore";
            // 
            // textEditSemaphore
            // 
            this.textEditSemaphore.Location = new System.Drawing.Point(105, 177);
            this.textEditSemaphore.Name = "textEditSemaphore";
            this.textEditSemaphore.Size = new System.Drawing.Size(140, 20);
            this.textEditSemaphore.TabIndex = 46;
            // 
            // labelTextEditBarcodeTypes
            // 
            this.labelTextEditBarcodeTypes.Location = new System.Drawing.Point(5, 206);
            this.labelTextEditBarcodeTypes.Name = "labelTextEditBarcodeTypes";
            this.labelTextEditBarcodeTypes.Text = "Barcode-Typen";
            // 
            // textEditBarcodeTypes
            // 
            this.textEditBarcodeTypes.Location = new System.Drawing.Point(105, 203);
            this.textEditBarcodeTypes.Name = "textEditBarcodeTypes";
            this.textEditBarcodeTypes.Size = new System.Drawing.Size(140, 20);
            this.textEditBarcodeTypes.TabIndex = 47;
            // 
            // labelSearchLookUpEdit1
            // 
            this.labelSearchLookUpEdit1.Location = new System.Drawing.Point(5, 232);
            this.labelSearchLookUpEdit1.Name = "labelSearchLookUpEdit1";
            this.labelSearchLookUpEdit1.Text = "Empfänger";
            // 
            // searchLookUpEdit1
            // 
            this.searchLookUpEdit1.Location = new System.Drawing.Point(105, 229);
            this.searchLookUpEdit1.Name = "searchLookUpEdit1";
            this.searchLookUpEdit1.Size = new System.Drawing.Size(140, 20);
            this.searchLookUpEdit1.TabIndex = 48;
            this.searchLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLookUpEdit1.Properties.NullText = "[ Nicht verschlüsseln ]";
            this.searchLookUpEdit1.Properties.PopupView = this.searchLookUpEdit1View;
            this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.gridColumnName, this.gridColumnEmail });
            this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            this.searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridColumnName.Caption = "Name";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnEmail.Caption = "E-Mail";
            this.gridColumnEmail.FieldName = "Email";
            this.gridColumnEmail.Name = "gridColumnEmail";
            this.gridColumnEmail.Visible = true;
            this.gridColumnEmail.VisibleIndex = 1;
            // 
            // checkEditOverwrite
            // 
            this.checkEditOverwrite.Location = new System.Drawing.Point(5, 255);
            this.checkEditOverwrite.Name = "checkEditOverwrite";
            this.checkEditOverwrite.Size = new System.Drawing.Size(240, 20);
            this.checkEditOverwrite.TabIndex = 49;
            this.checkEditOverwrite.Properties.Caption = "Vorhandene Dateien überschreiben";
            // 
            // simpleButtonAddInbound
            // 
            this.simpleButtonAddInbound.ImageOptions.Image = global::Messenger.Properties.Resources.add_button_16x16;
            this.simpleButtonAddInbound.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.simpleButtonAddInbound.Location = new System.Drawing.Point(104, 281);
            this.simpleButtonAddInbound.Name = "simpleButtonAddInbound";
            this.simpleButtonAddInbound.Size = new System.Drawing.Size(141, 22);
            this.simpleButtonAddInbound.TabIndex = 50;
            this.simpleButtonAddInbound.Text = "Add";
            this.simpleButtonAddInbound.Click += new System.EventHandler(this.simpleButtonAddInbound_Click);
            // 
            // simpleButtonUpdate
            // 
            this.simpleButtonUpdate.ImageOptions.Image = global::Messenger.Properties.Resources.save_edit_16x16;
            this.simpleButtonUpdate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.simpleButtonUpdate.Location = new System.Drawing.Point(104, 309);
            this.simpleButtonUpdate.Name = "simpleButtonUpdate";
            this.simpleButtonUpdate.Size = new System.Drawing.Size(141, 22);
            this.simpleButtonUpdate.TabIndex = 51;
            this.simpleButtonUpdate.Text = "Update";
            this.simpleButtonUpdate.Visible = false;
            this.simpleButtonUpdate.Click += new System.EventHandler(this.simpleButtonUpdate_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(258, 20);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(152, 114);
            this.labelInfo.TabIndex = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelComboBoxEditType);
            this.groupBox1.Controls.Add(this.ComboBoxEditType);
            this.groupBox1.Controls.Add(this.labelTextEditPath);
            this.groupBox1.Controls.Add(this.textEditPath);
            this.groupBox1.Controls.Add(this.labelTextSenderPath);
            this.groupBox1.Controls.Add(this.textSenderPath);
            this.groupBox1.Controls.Add(this.labelTextWardPath);
            this.groupBox1.Controls.Add(this.textWardPath);
            this.groupBox1.Controls.Add(this.labelTextEditPathUsername);
            this.groupBox1.Controls.Add(this.textEditPathUsername);
            this.groupBox1.Controls.Add(this.labelTextEditPathPassword);
            this.groupBox1.Controls.Add(this.textEditPathPassword);
            this.groupBox1.Controls.Add(this.labelTextEditSemaphore);
            this.groupBox1.Controls.Add(this.textEditSemaphore);
            this.groupBox1.Controls.Add(this.labelTextEditBarcodeTypes);
            this.groupBox1.Controls.Add(this.textEditBarcodeTypes);
            this.groupBox1.Controls.Add(this.labelSearchLookUpEdit1);
            this.groupBox1.Controls.Add(this.searchLookUpEdit1);
            this.groupBox1.Controls.Add(this.checkEditOverwrite);
            this.groupBox1.Controls.Add(this.simpleButtonAddInbound);
            this.groupBox1.Controls.Add(this.simpleButtonUpdate);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(251, 341);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "V E R Z E I C H N I S";
            // 
            // OutboundPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelInfo);
            this.Name = "OutboundPath";
            this.Size = new System.Drawing.Size(411, 351);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelComboBoxEditType;
        private System.Windows.Forms.ComboBox ComboBoxEditType;
        private DevExpress.XtraEditors.LabelControl labelTextEditPath;
        private DevExpress.XtraEditors.ButtonEdit textEditPath;
        private DevExpress.XtraEditors.LabelControl labelTextSenderPath;
        private DevExpress.XtraEditors.TextEdit textSenderPath;
        private DevExpress.XtraEditors.LabelControl labelTextWardPath;
        private DevExpress.XtraEditors.TextEdit textWardPath;
        private DevExpress.XtraEditors.LabelControl labelTextEditPathUsername;
        private DevExpress.XtraEditors.TextEdit textEditPathUsername;
        private DevExpress.XtraEditors.LabelControl labelTextEditPathPassword;
        private DevExpress.XtraEditors.TextEdit textEditPathPassword;
        private DevExpress.XtraEditors.LabelControl labelTextEditSemaphore;
        private DevExpress.XtraEditors.TextEdit textEditSemaphore;
        private DevExpress.XtraEditors.LabelControl labelTextEditBarcodeTypes;
        private DevExpress.XtraEditors.TextEdit textEditBarcodeTypes;
        private DevExpress.XtraEditors.LabelControl labelSearchLookUpEdit1;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEditOverwrite;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddInbound;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdate;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmail;
    }
}
