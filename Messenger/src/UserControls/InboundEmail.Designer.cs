using System.Windows.Forms;

namespace Messenger.UserControls
{
    partial class InboundEmail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InboundEmail));
            this.textEditEmailName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditFillInboxEMail = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMailSSL = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditEMailPort = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textEditUsernameEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.textEditEMailPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.sbEMAILAdd = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditEncrypt = new DevExpress.XtraEditors.CheckEdit();
            this.infoLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEditServerMail = new DevExpress.XtraEditors.MRUEdit();
            this.checkEditExecuteManualy = new DevExpress.XtraEditors.CheckEdit();
            this.tbPrivateKey = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFillInboxEMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEMailPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsernameEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEMailPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteManualy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditEmailName
            // 
            this.textEditEmailName.Location = new System.Drawing.Point(96, 18);
            this.textEditEmailName.Name = "textEditEmailName";
            this.textEditEmailName.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditEmailName.Properties.Appearance.Options.UseBackColor = true;
            this.textEditEmailName.Size = new System.Drawing.Size(148, 20);
            this.textEditEmailName.TabIndex = 49;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(6, 21);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(84, 13);
            this.labelControl31.TabIndex = 65;
            this.labelControl31.Text = "Eindeutiger Name";
            // 
            // checkEditFillInboxEMail
            // 
            this.checkEditFillInboxEMail.Location = new System.Drawing.Point(94, 172);
            this.checkEditFillInboxEMail.Name = "checkEditFillInboxEMail";
            this.checkEditFillInboxEMail.Properties.Caption = "Fill Inbox";
            this.checkEditFillInboxEMail.Size = new System.Drawing.Size(150, 19);
            this.checkEditFillInboxEMail.TabIndex = 56;
            // 
            // checkEditMailSSL
            // 
            this.checkEditMailSSL.Location = new System.Drawing.Point(176, 123);
            this.checkEditMailSSL.Name = "checkEditMailSSL";
            this.checkEditMailSSL.Properties.Caption = "ssl";
            this.checkEditMailSSL.Size = new System.Drawing.Size(40, 19);
            this.checkEditMailSSL.TabIndex = 64;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 126);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(34, 13);
            this.labelControl1.TabIndex = 63;
            this.labelControl1.Text = "( Port )";
            // 
            // textEditEMailPort
            // 
            this.textEditEMailPort.Location = new System.Drawing.Point(96, 122);
            this.textEditEMailPort.Name = "textEditEMailPort";
            this.textEditEMailPort.Size = new System.Drawing.Size(74, 20);
            this.textEditEMailPort.TabIndex = 53;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(6, 47);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(63, 13);
            this.labelControl12.TabIndex = 58;
            this.labelControl12.Text = "E-Mail Server";
            // 
            // textEditUsernameEmail
            // 
            this.textEditUsernameEmail.Location = new System.Drawing.Point(96, 70);
            this.textEditUsernameEmail.Name = "textEditUsernameEmail";
            this.textEditUsernameEmail.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditUsernameEmail.Properties.Appearance.Options.UseBackColor = true;
            this.textEditUsernameEmail.Size = new System.Drawing.Size(148, 20);
            this.textEditUsernameEmail.TabIndex = 51;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(6, 73);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(69, 13);
            this.labelControl13.TabIndex = 59;
            this.labelControl13.Text = "Benutzername";
            // 
            // textEditEMailPassword
            // 
            this.textEditEMailPassword.Location = new System.Drawing.Point(96, 96);
            this.textEditEMailPassword.Name = "textEditEMailPassword";
            this.textEditEMailPassword.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditEMailPassword.Properties.Appearance.Options.UseBackColor = true;
            this.textEditEMailPassword.Properties.PasswordChar = '*';
            this.textEditEMailPassword.Size = new System.Drawing.Size(148, 20);
            this.textEditEMailPassword.TabIndex = 52;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(6, 99);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(44, 13);
            this.labelControl15.TabIndex = 60;
            this.labelControl15.Text = "Passwort";
            // 
            // sbEMAILAdd
            // 
            this.sbEMAILAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("sbEMAILAdd.ImageOptions.Image")));
            this.sbEMAILAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbEMAILAdd.Location = new System.Drawing.Point(95, 240);
            this.sbEMAILAdd.Name = "sbEMAILAdd";
            this.sbEMAILAdd.Size = new System.Drawing.Size(149, 21);
            this.sbEMAILAdd.TabIndex = 57;
            this.sbEMAILAdd.Text = "Add";
            // 
            // checkEditEncrypt
            // 
            this.checkEditEncrypt.Location = new System.Drawing.Point(94, 148);
            this.checkEditEncrypt.Name = "checkEditEncrypt";
            this.checkEditEncrypt.Properties.Caption = "encrypted?";
            this.checkEditEncrypt.Size = new System.Drawing.Size(92, 19);
            this.checkEditEncrypt.TabIndex = 66;
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(259, 13);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(197, 117);
            this.infoLabel.TabIndex = 68;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(textEditServerMail);
            this.groupBox1.Controls.Add(checkEditExecuteManualy);
            this.groupBox1.Controls.Add(tbPrivateKey);
            
            this.groupBox1.Controls.Add(this.labelControl31);
            this.groupBox1.Controls.Add(this.sbEMAILAdd);
            this.groupBox1.Controls.Add(this.labelControl15);
            this.groupBox1.Controls.Add(this.checkEditEncrypt);
            this.groupBox1.Controls.Add(this.textEditEMailPassword);
            this.groupBox1.Controls.Add(this.textEditEmailName);
            this.groupBox1.Controls.Add(this.labelControl13);
            this.groupBox1.Controls.Add(this.textEditUsernameEmail);
            this.groupBox1.Controls.Add(this.checkEditFillInboxEMail);
            this.groupBox1.Controls.Add(this.labelControl12);
            this.groupBox1.Controls.Add(this.checkEditMailSSL);
            this.groupBox1.Controls.Add(this.textEditEMailPort);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 267);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "E - M A I L";
            // 
            // textEditServerMail
            // 
            this.textEditServerMail.Location = new System.Drawing.Point(96, 44);
            this.textEditServerMail.Name = "textEditServerMail";
            this.textEditServerMail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(((DevExpress.XtraEditors.Controls.ButtonPredefines.Combo | DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) 
            | DevExpress.XtraEditors.Controls.ButtonPredefines.OpenEdit))))});
         
            this.textEditServerMail.Size = new System.Drawing.Size(148, 20);
            this.textEditServerMail.TabIndex = 71;
            

            // 
            // checkEditExecuteManualy
            // 
            this.checkEditExecuteManualy.Location = new System.Drawing.Point(94, 215);
            this.checkEditExecuteManualy.Name = "checkEditExecuteManualy";
            this.checkEditExecuteManualy.Properties.Caption = "nicht autom. abrufen";
            this.checkEditExecuteManualy.Size = new System.Drawing.Size(157, 19);
            this.checkEditExecuteManualy.TabIndex = 72;
            // 
            // tbPrivateKey
            // 
            this.tbPrivateKey.Location = new System.Drawing.Point(6, 148);
            this.tbPrivateKey.Name = "tbPrivateKey";
            this.tbPrivateKey.Size = new System.Drawing.Size(82, 22);
            this.tbPrivateKey.TabIndex = 71;
            this.tbPrivateKey.Visible = false;
            // 
            // InboundEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoLabel);
            this.Name = "InboundEmail";
            this.Size = new System.Drawing.Size(476, 273);
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFillInboxEMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEMailPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsernameEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEMailPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteManualy.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SimpleButton sbEMAILAdd;
        public DevExpress.XtraEditors.TextEdit textEditEmailName;
        public DevExpress.XtraEditors.CheckEdit checkEditFillInboxEMail;
        public DevExpress.XtraEditors.CheckEdit checkEditMailSSL;
        public DevExpress.XtraEditors.TextEdit textEditEMailPort;
        public DevExpress.XtraEditors.TextEdit textEditUsernameEmail;
        public DevExpress.XtraEditors.TextEdit textEditEMailPassword;
        public DevExpress.XtraEditors.CheckEdit checkEditEncrypt;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBox tbPrivateKey;
        public DevExpress.XtraEditors.CheckEdit checkEditExecuteManualy;
        private DevExpress.XtraEditors.MRUEdit textEditServerMail;
    }
}
