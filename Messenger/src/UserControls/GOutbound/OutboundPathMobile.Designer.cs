namespace Messenger.UserControls.GOutbound
{
    partial class OutboundPathMobile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutboundPathMobile));
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPathPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditPathUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonAddInbound = new DevExpress.XtraEditors.SimpleButton();
            this.textWardPath = new DevExpress.XtraEditors.TextEdit();
            this.textSenderPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.textEditPath = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPathPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPathUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWardPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSenderPath.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(5, 128);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(44, 13);
            this.labelControl47.TabIndex = 55;
            this.labelControl47.Text = "Passwort";
            // 
            // labelControl46
            // 
            this.labelControl46.Location = new System.Drawing.Point(5, 102);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(69, 13);
            this.labelControl46.TabIndex = 54;
            this.labelControl46.Text = "Benutzername";
            // 
            // textEditPathPassword
            // 
            this.textEditPathPassword.Location = new System.Drawing.Point(105, 125);
            this.textEditPathPassword.Name = "textEditPathPassword";
            this.textEditPathPassword.Properties.PasswordChar = '*';
            this.textEditPathPassword.Size = new System.Drawing.Size(140, 20);
            this.textEditPathPassword.TabIndex = 45;
            // 
            // textEditPathUsername
            // 
            this.textEditPathUsername.Location = new System.Drawing.Point(105, 99);
            this.textEditPathUsername.Name = "textEditPathUsername";
            this.textEditPathUsername.Size = new System.Drawing.Size(140, 20);
            this.textEditPathUsername.TabIndex = 44;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(53, 13);
            this.labelControl2.TabIndex = 51;
            this.labelControl2.Text = "Verzeichnis";
            // 
            // simpleButtonAddInbound
            // 
            this.simpleButtonAddInbound.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonAddInbound.ImageOptions.Image")));
            this.simpleButtonAddInbound.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonAddInbound.Location = new System.Drawing.Point(104, 151);
            this.simpleButtonAddInbound.Name = "simpleButtonAddInbound";
            this.simpleButtonAddInbound.Size = new System.Drawing.Size(141, 22);
            this.simpleButtonAddInbound.TabIndex = 46;
            this.simpleButtonAddInbound.Text = "Add";
            this.simpleButtonAddInbound.Click += new System.EventHandler(this.simpleButtonAddInbound_Click);
            // 
            // textWardPath
            // 
            this.textWardPath.Location = new System.Drawing.Point(105, 73);
            this.textWardPath.Name = "textWardPath";
            this.textWardPath.Size = new System.Drawing.Size(140, 20);
            this.textWardPath.TabIndex = 41;
            // 
            // textSenderPath
            // 
            this.textSenderPath.Location = new System.Drawing.Point(105, 47);
            this.textSenderPath.Name = "textSenderPath";
            this.textSenderPath.Size = new System.Drawing.Size(140, 20);
            this.textSenderPath.TabIndex = 40;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(5, 76);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(67, 13);
            this.labelControl7.TabIndex = 50;
            this.labelControl7.Text = "Fachabteilung";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(5, 50);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(75, 13);
            this.labelControl6.TabIndex = 49;
            this.labelControl6.Text = "Einsenderkürzel";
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
            this.groupBox1.Controls.Add(this.simpleButtonUpdate);
            this.groupBox1.Controls.Add(this.textEditPath);
            this.groupBox1.Controls.Add(this.labelControl6);
            this.groupBox1.Controls.Add(this.labelControl7);
            this.groupBox1.Controls.Add(this.labelControl47);
            this.groupBox1.Controls.Add(this.textSenderPath);
            this.groupBox1.Controls.Add(this.labelControl46);
            this.groupBox1.Controls.Add(this.textWardPath);
            this.groupBox1.Controls.Add(this.textEditPathPassword);
            this.groupBox1.Controls.Add(this.simpleButtonAddInbound);
            this.groupBox1.Controls.Add(this.textEditPathUsername);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(251, 206);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "M O B I L E";
            // 
            // simpleButtonUpdate
            // 
            this.simpleButtonUpdate.ImageOptions.Image = global::Messenger.Properties.Resources.save_edit_16x16;
            this.simpleButtonUpdate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonUpdate.Location = new System.Drawing.Point(104, 179);
            this.simpleButtonUpdate.Name = "simpleButtonUpdate";
            this.simpleButtonUpdate.Size = new System.Drawing.Size(141, 22);
            this.simpleButtonUpdate.TabIndex = 72;
            this.simpleButtonUpdate.Text = "Update";
            this.simpleButtonUpdate.Visible = false;
            this.simpleButtonUpdate.Click += new System.EventHandler(this.simpleButtonUpdate_Click);
            // 
            // textEditPath
            // 
            this.textEditPath.Location = new System.Drawing.Point(104, 21);
            this.textEditPath.Name = "textEditPath";
            this.textEditPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditPath.Size = new System.Drawing.Size(141, 20);
            this.textEditPath.TabIndex = 71;
            this.textEditPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick_1);
            // 
            // OutboundPathMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelInfo);
            this.Name = "OutboundPathMobile";
            this.Size = new System.Drawing.Size(411, 216);
            ((System.ComponentModel.ISupportInitialize)(this.textEditPathPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPathUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWardPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSenderPath.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl47;
        private DevExpress.XtraEditors.LabelControl labelControl46;
        private DevExpress.XtraEditors.TextEdit textEditPathPassword;
        private DevExpress.XtraEditors.TextEdit textEditPathUsername;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddInbound;
        private DevExpress.XtraEditors.TextEdit textWardPath;
        private DevExpress.XtraEditors.TextEdit textSenderPath;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.ButtonEdit textEditPath;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdate;
    }
}
