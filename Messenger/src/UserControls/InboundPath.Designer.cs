namespace Messenger.UserControls
{
    partial class InboundPath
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InboundPath));
            this.textEditIDNamePath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditFillInboxPath = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxMessageTypeLocal = new System.Windows.Forms.ComboBox();
            this.textEditFileExtension = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditEncrypt = new DevExpress.XtraEditors.CheckEdit();
            this.infoLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEditPath = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditExecuteManualy = new DevExpress.XtraEditors.CheckEdit();
            this.tbPrivateKey = new System.Windows.Forms.TextBox();
            this.sbLPathAdd = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIDNamePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFillInboxPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileExtension.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteManualy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditIDNamePath
            // 
            this.textEditIDNamePath.Location = new System.Drawing.Point(94, 18);
            this.textEditIDNamePath.Name = "textEditIDNamePath";
            this.textEditIDNamePath.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditIDNamePath.Properties.Appearance.Options.UseBackColor = true;
            this.textEditIDNamePath.Size = new System.Drawing.Size(155, 20);
            this.textEditIDNamePath.TabIndex = 49;
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(6, 21);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(84, 13);
            this.labelControl30.TabIndex = 60;
            this.labelControl30.Text = "Eindeutiger Name";
            // 
            // checkEditFillInboxPath
            // 
            this.checkEditFillInboxPath.Location = new System.Drawing.Point(92, 146);
            this.checkEditFillInboxPath.Name = "checkEditFillInboxPath";
            this.checkEditFillInboxPath.Properties.Caption = "Fill Inbox";
            this.checkEditFillInboxPath.Size = new System.Drawing.Size(157, 19);
            this.checkEditFillInboxPath.TabIndex = 54;
            // 
            // comboBoxMessageTypeLocal
            // 
            this.comboBoxMessageTypeLocal.BackColor = System.Drawing.Color.White;
            this.comboBoxMessageTypeLocal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMessageTypeLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMessageTypeLocal.FormattingEnabled = true;
            this.comboBoxMessageTypeLocal.Items.AddRange(new object[] {
            "*",
            "JOB",
            "HL7",
            "LDT"});
            this.comboBoxMessageTypeLocal.Location = new System.Drawing.Point(94, 96);
            this.comboBoxMessageTypeLocal.Name = "comboBoxMessageTypeLocal";
            this.comboBoxMessageTypeLocal.Size = new System.Drawing.Size(155, 21);
            this.comboBoxMessageTypeLocal.TabIndex = 53;
            this.comboBoxMessageTypeLocal.SelectedIndexChanged += new System.EventHandler(this.comboBoxMessageTypeLocal_SelectedIndexChanged);
            // 
            // textEditFileExtension
            // 
            this.textEditFileExtension.Location = new System.Drawing.Point(94, 70);
            this.textEditFileExtension.Name = "textEditFileExtension";
            this.textEditFileExtension.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditFileExtension.Properties.Appearance.Options.UseBackColor = true;
            this.textEditFileExtension.Size = new System.Drawing.Size(155, 20);
            this.textEditFileExtension.TabIndex = 51;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(6, 73);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(41, 13);
            this.labelControl23.TabIndex = 59;
            this.labelControl23.Text = "Dateityp";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(6, 99);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(66, 13);
            this.labelControl9.TabIndex = 58;
            this.labelControl9.Text = "MessageType";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(6, 47);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(53, 13);
            this.labelControl6.TabIndex = 56;
            this.labelControl6.Text = "Verzeichnis";
            // 
            // checkEditEncrypt
            // 
            this.checkEditEncrypt.Location = new System.Drawing.Point(92, 122);
            this.checkEditEncrypt.Name = "checkEditEncrypt";
            this.checkEditEncrypt.Properties.Caption = "encrypted?";
            this.checkEditEncrypt.Size = new System.Drawing.Size(122, 19);
            this.checkEditEncrypt.TabIndex = 66;
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(264, 27);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(190, 177);
            this.infoLabel.TabIndex = 67;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textEditPath);
            this.groupBox1.Controls.Add(this.checkEditExecuteManualy);
            this.groupBox1.Controls.Add(this.tbPrivateKey);
            this.groupBox1.Controls.Add(this.labelControl30);
            this.groupBox1.Controls.Add(this.labelControl6);
            this.groupBox1.Controls.Add(this.checkEditEncrypt);
            this.groupBox1.Controls.Add(this.labelControl9);
            this.groupBox1.Controls.Add(this.textEditIDNamePath);
            this.groupBox1.Controls.Add(this.sbLPathAdd);
            this.groupBox1.Controls.Add(this.checkEditFillInboxPath);
            this.groupBox1.Controls.Add(this.labelControl23);
            this.groupBox1.Controls.Add(this.comboBoxMessageTypeLocal);
            this.groupBox1.Controls.Add(this.textEditFileExtension);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(255, 241);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "V E R Z E I C H N I S";
            // 
            // textEditPath
            // 
            this.textEditPath.Location = new System.Drawing.Point(94, 44);
            this.textEditPath.Name = "textEditPath";
            this.textEditPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditPath.Size = new System.Drawing.Size(155, 20);
            this.textEditPath.TabIndex = 69;
            this.textEditPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // checkEditExecuteManualy
            // 
            this.checkEditExecuteManualy.Location = new System.Drawing.Point(92, 189);
            this.checkEditExecuteManualy.Name = "checkEditExecuteManualy";
            this.checkEditExecuteManualy.Properties.Caption = "nicht autom. abrufen";
            this.checkEditExecuteManualy.Size = new System.Drawing.Size(157, 19);
            this.checkEditExecuteManualy.TabIndex = 68;
            // 
            // tbPrivateKey
            // 
            this.tbPrivateKey.Location = new System.Drawing.Point(6, 120);
            this.tbPrivateKey.Name = "tbPrivateKey";
            this.tbPrivateKey.Size = new System.Drawing.Size(84, 22);
            this.tbPrivateKey.TabIndex = 67;
            this.tbPrivateKey.Visible = false;
            // 
            // sbLPathAdd
            // 
            this.sbLPathAdd.Image = ((System.Drawing.Image)(resources.GetObject("sbLPathAdd.Image")));
            this.sbLPathAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbLPathAdd.Location = new System.Drawing.Point(94, 214);
            this.sbLPathAdd.Name = "sbLPathAdd";
            this.sbLPathAdd.Size = new System.Drawing.Size(155, 21);
            this.sbLPathAdd.TabIndex = 55;
            this.sbLPathAdd.Text = "Add";
            // 
            // InboundPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoLabel);
            this.Name = "InboundPath";
            this.Size = new System.Drawing.Size(514, 247);
            ((System.ComponentModel.ISupportInitialize)(this.textEditIDNamePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFillInboxPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileExtension.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteManualy.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.SimpleButton sbLPathAdd;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        public DevExpress.XtraEditors.CheckEdit checkEditEncrypt;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        public DevExpress.XtraEditors.TextEdit textEditIDNamePath;
        public System.Windows.Forms.ComboBox comboBoxMessageTypeLocal;
        public DevExpress.XtraEditors.TextEdit textEditFileExtension;
        public DevExpress.XtraEditors.CheckEdit checkEditFillInboxPath;
        private System.Windows.Forms.TextBox tbPrivateKey;
        public DevExpress.XtraEditors.CheckEdit checkEditExecuteManualy;
        public DevExpress.XtraEditors.ButtonEdit textEditPath;
    }
}
