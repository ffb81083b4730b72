namespace Messenger.UserControls
{
    partial class InboundHttp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Messenger.UserControls.InboundHttp));
            this.textEditHttpIntitut = new DevExpress.XtraEditors.TextEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.textEditIDNameHttp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditFillInboxhttp = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonAddInbound = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditEncrypt = new DevExpress.XtraEditors.CheckEdit();
            this.infoLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEditFileType = new DevExpress.XtraEditors.TextEdit();
            this.textEditServer = new DevExpress.XtraEditors.MRUEdit();
            this.checkEditExecuteManualy = new DevExpress.XtraEditors.CheckEdit();
            this.tbPrivateKey = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHttpIntitut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIDNameHttp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFillInboxhttp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteManualy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditHttpIntitut
            // 
            this.textEditHttpIntitut.Location = new System.Drawing.Point(105, 122);
            this.textEditHttpIntitut.Name = "textEditHttpIntitut";
            this.textEditHttpIntitut.Size = new System.Drawing.Size(154, 20);
            this.textEditHttpIntitut.TabIndex = 52;
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(6, 125);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(75, 13);
            this.labelControl32.TabIndex = 64;
            this.labelControl32.Text = "Einsenderkürzel";
            // 
            // textEditIDNameHttp
            // 
            this.textEditIDNameHttp.Location = new System.Drawing.Point(105, 18);
            this.textEditIDNameHttp.Name = "textEditIDNameHttp";
            this.textEditIDNameHttp.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditIDNameHttp.Properties.Appearance.Options.UseBackColor = true;
            this.textEditIDNameHttp.Size = new System.Drawing.Size(154, 20);
            this.textEditIDNameHttp.TabIndex = 47;
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(6, 21);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(84, 13);
            this.labelControl29.TabIndex = 63;
            this.labelControl29.Text = "Eindeutiger Name";
            // 
            // checkEditFillInboxhttp
            // 
            this.checkEditFillInboxhttp.Location = new System.Drawing.Point(103, 225);
            this.checkEditFillInboxhttp.Name = "checkEditFillInboxhttp";
            this.checkEditFillInboxhttp.Properties.Caption = "Fill Inbox";
            this.checkEditFillInboxhttp.Size = new System.Drawing.Size(156, 19);
            this.checkEditFillInboxhttp.TabIndex = 58;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(6, 151);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(34, 13);
            this.labelControl8.TabIndex = 62;
            this.labelControl8.Text = "( Port )";
            // 
            // textEditPort
            // 
            this.textEditPort.Location = new System.Drawing.Point(105, 148);
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Size = new System.Drawing.Size(154, 20);
            this.textEditPort.TabIndex = 53;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(79, 13);
            this.labelControl2.TabIndex = 51;
            this.labelControl2.Text = "Http-Server URL";
            // 
            // textEditUsername
            // 
            this.textEditUsername.Location = new System.Drawing.Point(105, 70);
            this.textEditUsername.Name = "textEditUsername";
            this.textEditUsername.Size = new System.Drawing.Size(154, 20);
            this.textEditUsername.TabIndex = 49;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 73);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(69, 13);
            this.labelControl3.TabIndex = 54;
            this.labelControl3.Text = "Benutzername";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(6, 177);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(40, 13);
            this.labelControl7.TabIndex = 60;
            this.labelControl7.Text = "FileType";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(105, 96);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(154, 20);
            this.textEditPassword.TabIndex = 50;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 99);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(44, 13);
            this.labelControl4.TabIndex = 56;
            this.labelControl4.Text = "Passwort";
            // 
            // simpleButtonAddInbound
            // 
            this.simpleButtonAddInbound.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonAddInbound.ImageOptions.Image")));
            this.simpleButtonAddInbound.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonAddInbound.Location = new System.Drawing.Point(106, 288);
            this.simpleButtonAddInbound.Name = "simpleButtonAddInbound";
            this.simpleButtonAddInbound.Size = new System.Drawing.Size(153, 21);
            this.simpleButtonAddInbound.TabIndex = 59;
            this.simpleButtonAddInbound.Text = "Add";
            // 
            // checkEditEncrypt
            // 
            this.checkEditEncrypt.Location = new System.Drawing.Point(104, 201);
            this.checkEditEncrypt.Name = "checkEditEncrypt";
            this.checkEditEncrypt.Properties.Caption = "encrypted?";
            this.checkEditEncrypt.Size = new System.Drawing.Size(122, 19);
            this.checkEditEncrypt.TabIndex = 65;
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(274, 32);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(175, 135);
            this.infoLabel.TabIndex = 66;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textEditFileType);
            this.groupBox1.Controls.Add(this.textEditServer);
            this.groupBox1.Controls.Add(this.checkEditExecuteManualy);
            this.groupBox1.Controls.Add(this.tbPrivateKey);
            this.groupBox1.Controls.Add(this.labelControl29);
            this.groupBox1.Controls.Add(this.simpleButtonAddInbound);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.checkEditEncrypt);
            this.groupBox1.Controls.Add(this.textEditPassword);
            this.groupBox1.Controls.Add(this.textEditHttpIntitut);
            this.groupBox1.Controls.Add(this.labelControl7);
            this.groupBox1.Controls.Add(this.labelControl32);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.textEditIDNameHttp);
            this.groupBox1.Controls.Add(this.textEditUsername);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.checkEditFillInboxhttp);
            this.groupBox1.Controls.Add(this.textEditPort);
            this.groupBox1.Controls.Add(this.labelControl8);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 315);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "H T T P";
            // 
            // textEditFileType
            // 
            this.textEditFileType.Location = new System.Drawing.Point(105, 174);
            this.textEditFileType.Name = "textEditFileType";
            this.textEditFileType.Size = new System.Drawing.Size(154, 20);
            this.textEditFileType.TabIndex = 74;
            // 
            // textEditServer
            // 
            this.textEditServer.Location = new System.Drawing.Point(105, 44);
            this.textEditServer.Name = "textEditServer";
            this.textEditServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEditServer.Size = new System.Drawing.Size(154, 20);
            this.textEditServer.TabIndex = 73;
            // 
            // checkEditExecuteManualy
            // 
            this.checkEditExecuteManualy.Location = new System.Drawing.Point(104, 263);
            this.checkEditExecuteManualy.Name = "checkEditExecuteManualy";
            this.checkEditExecuteManualy.Properties.Caption = "nicht autom. abrufen";
            this.checkEditExecuteManualy.Size = new System.Drawing.Size(157, 19);
            this.checkEditExecuteManualy.TabIndex = 72;
            // 
            // tbPrivateKey
            // 
            this.tbPrivateKey.Location = new System.Drawing.Point(6, 199);
            this.tbPrivateKey.Name = "tbPrivateKey";
            this.tbPrivateKey.Size = new System.Drawing.Size(92, 22);
            this.tbPrivateKey.TabIndex = 71;
            this.tbPrivateKey.Visible = false;
            // 
            // InboundHttp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoLabel);
            this.Name = "InboundHttp";
            this.Size = new System.Drawing.Size(452, 321);
            ((System.ComponentModel.ISupportInitialize)(this.textEditHttpIntitut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIDNameHttp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFillInboxhttp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteManualy.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        public DevExpress.XtraEditors.TextEdit textEditHttpIntitut;
        public DevExpress.XtraEditors.TextEdit textEditIDNameHttp;
        public DevExpress.XtraEditors.CheckEdit checkEditFillInboxhttp;
        public DevExpress.XtraEditors.TextEdit textEditPort;
        public DevExpress.XtraEditors.TextEdit textEditUsername;
        public DevExpress.XtraEditors.TextEdit textEditPassword;
        public DevExpress.XtraEditors.SimpleButton simpleButtonAddInbound;
        public DevExpress.XtraEditors.CheckEdit checkEditEncrypt;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbPrivateKey;
        public DevExpress.XtraEditors.CheckEdit checkEditExecuteManualy;
        private DevExpress.XtraEditors.MRUEdit textEditServer;
        public DevExpress.XtraEditors.TextEdit textEditFileType;

    }
}
