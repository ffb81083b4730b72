namespace Messenger.UserControls.UCExternalUsers
{
    partial class FormExternalUsers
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
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.tbName = new DevExpress.XtraEditors.TextEdit();
            this.labelEmail = new DevExpress.XtraEditors.LabelControl();
            this.tbEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelSenderShort = new DevExpress.XtraEditors.LabelControl();
            this.tbSenderShort = new DevExpress.XtraEditors.TextEdit();
            this.labelWardShort = new DevExpress.XtraEditors.LabelControl();
            this.tbWardShort = new DevExpress.XtraEditors.TextEdit();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.tbDescription = new DevExpress.XtraEditors.TextEdit();
            this.btAdd = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 11);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(120, 8);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(250, 20);
            this.tbName.TabIndex = 0;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.tbName);
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(8, 37);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Text = "E-Mail";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(120, 34);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(250, 20);
            this.tbEmail.TabIndex = 1;
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.tbEmail);
            // 
            // labelSenderShort
            // 
            this.labelSenderShort.Location = new System.Drawing.Point(8, 63);
            this.labelSenderShort.Name = "labelSenderShort";
            this.labelSenderShort.Text = "Einsenderkürzel";
            // 
            // tbSenderShort
            // 
            this.tbSenderShort.Location = new System.Drawing.Point(120, 60);
            this.tbSenderShort.Name = "tbSenderShort";
            this.tbSenderShort.Size = new System.Drawing.Size(250, 20);
            this.tbSenderShort.TabIndex = 2;
            this.Controls.Add(this.labelSenderShort);
            this.Controls.Add(this.tbSenderShort);
            // 
            // labelWardShort
            // 
            this.labelWardShort.Location = new System.Drawing.Point(8, 89);
            this.labelWardShort.Name = "labelWardShort";
            this.labelWardShort.Text = "Stationskürzel";
            // 
            // tbWardShort
            // 
            this.tbWardShort.Location = new System.Drawing.Point(120, 86);
            this.tbWardShort.Name = "tbWardShort";
            this.tbWardShort.Size = new System.Drawing.Size(250, 20);
            this.tbWardShort.TabIndex = 3;
            this.Controls.Add(this.labelWardShort);
            this.Controls.Add(this.tbWardShort);
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(8, 115);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Beschreibung";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(120, 112);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(250, 20);
            this.tbDescription.TabIndex = 4;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.tbDescription);
            // 
            // btAdd
            // 
            this.btAdd.ImageOptions.Image = global::Messenger.Properties.Resources.add_button_16x16;
            this.btAdd.Location = new System.Drawing.Point(120, 142);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(250, 22);
            this.btAdd.TabIndex = 5;
            this.btAdd.Text = "Add";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            this.Controls.Add(this.btAdd);
            // 
            // FormExternalUsers
            // 
            this.Name = "FormExternalUsers";
            this.Size = new System.Drawing.Size(381, 226);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.TextEdit tbName;
        private DevExpress.XtraEditors.LabelControl labelEmail;
        private DevExpress.XtraEditors.TextEdit tbEmail;
        private DevExpress.XtraEditors.LabelControl labelSenderShort;
        private DevExpress.XtraEditors.TextEdit tbSenderShort;
        private DevExpress.XtraEditors.LabelControl labelWardShort;
        private DevExpress.XtraEditors.TextEdit tbWardShort;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.TextEdit tbDescription;
        public DevExpress.XtraEditors.SimpleButton btAdd;
    }
}
