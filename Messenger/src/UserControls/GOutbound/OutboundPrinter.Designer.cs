namespace Messenger.UserControls.GOutbound
{
    partial class OutboundPrinter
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
            this.labelComboBoxPrinter = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
            this.labelComboBoxFormat = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.labelComboBoxOrientation = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxOrientation = new System.Windows.Forms.ComboBox();
            this.labelTextEditPaperSource = new DevExpress.XtraEditors.LabelControl();
            this.textEditPaperSource = new DevExpress.XtraEditors.TextEdit();
            this.labelTextSenderPrinter = new DevExpress.XtraEditors.LabelControl();
            this.textSenderPrinter = new DevExpress.XtraEditors.TextEdit();
            this.labelTextWardPrinter = new DevExpress.XtraEditors.LabelControl();
            this.textWardPrinter = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonAddInbound = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelComboBoxPrinter
            // 
            this.labelComboBoxPrinter.Location = new System.Drawing.Point(5, 24);
            this.labelComboBoxPrinter.Name = "labelComboBoxPrinter";
            this.labelComboBoxPrinter.Text = "Drucker";
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.Location = new System.Drawing.Point(105, 21);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new System.Drawing.Size(140, 20);
            this.comboBoxPrinter.TabIndex = 40;
            // 
            // labelComboBoxFormat
            // 
            this.labelComboBoxFormat.Location = new System.Drawing.Point(5, 50);
            this.labelComboBoxFormat.Name = "labelComboBoxFormat";
            this.labelComboBoxFormat.Text = "Papierformat";
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.Location = new System.Drawing.Point(105, 47);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(140, 20);
            this.comboBoxFormat.TabIndex = 41;
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.Items.AddRange(new object[] { "A4", "A5" });
            // 
            // labelComboBoxOrientation
            // 
            this.labelComboBoxOrientation.Location = new System.Drawing.Point(5, 76);
            this.labelComboBoxOrientation.Name = "labelComboBoxOrientation";
            this.labelComboBoxOrientation.Text = "Ausrichtung";
            // 
            // comboBoxOrientation
            // 
            this.comboBoxOrientation.Location = new System.Drawing.Point(105, 73);
            this.comboBoxOrientation.Name = "comboBoxOrientation";
            this.comboBoxOrientation.Size = new System.Drawing.Size(140, 20);
            this.comboBoxOrientation.TabIndex = 42;
            this.comboBoxOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrientation.Items.AddRange(new object[] { "Hochformat", "Querformat" });
            // 
            // labelTextEditPaperSource
            // 
            this.labelTextEditPaperSource.Location = new System.Drawing.Point(5, 102);
            this.labelTextEditPaperSource.Name = "labelTextEditPaperSource";
            this.labelTextEditPaperSource.Text = "Papierschacht";
            // 
            // textEditPaperSource
            // 
            this.textEditPaperSource.Location = new System.Drawing.Point(105, 99);
            this.textEditPaperSource.Name = "textEditPaperSource";
            this.textEditPaperSource.Size = new System.Drawing.Size(140, 20);
            this.textEditPaperSource.TabIndex = 43;
            // 
            // labelTextSenderPrinter
            // 
            this.labelTextSenderPrinter.Location = new System.Drawing.Point(5, 128);
            this.labelTextSenderPrinter.Name = "labelTextSenderPrinter";
            this.labelTextSenderPrinter.Text = "Einsenderkürzel";
            // 
            // textSenderPrinter
            // 
            this.textSenderPrinter.Location = new System.Drawing.Point(105, 125);
            this.textSenderPrinter.Name = "textSenderPrinter";
            this.textSenderPrinter.Size = new System.Drawing.Size(140, 20);
            this.textSenderPrinter.TabIndex = 44;
            // 
            // labelTextWardPrinter
            // 
            this.labelTextWardPrinter.Location = new System.Drawing.Point(5, 154);
            this.labelTextWardPrinter.Name = "labelTextWardPrinter";
            this.labelTextWardPrinter.Text = "Fachabteilung";
            // 
            // textWardPrinter
            // 
            this.textWardPrinter.Location = new System.Drawing.Point(105, 151);
            this.textWardPrinter.Name = "textWardPrinter";
            this.textWardPrinter.Size = new System.Drawing.Size(140, 20);
            this.textWardPrinter.TabIndex = 45;
            // 
            // simpleButtonAddInbound
            // 
            this.simpleButtonAddInbound.ImageOptions.Image = global::Messenger.Properties.Resources.add_button_16x16;
            this.simpleButtonAddInbound.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.simpleButtonAddInbound.Location = new System.Drawing.Point(104, 177);
            this.simpleButtonAddInbound.Name = "simpleButtonAddInbound";
            this.simpleButtonAddInbound.Size = new System.Drawing.Size(141, 22);
            this.simpleButtonAddInbound.TabIndex = 46;
            this.simpleButtonAddInbound.Text = "Add";
            this.simpleButtonAddInbound.Click += new System.EventHandler(this.simpleButtonAddInbound_Click);
            // 
            // simpleButtonUpdate
            // 
            this.simpleButtonUpdate.ImageOptions.Image = global::Messenger.Properties.Resources.save_edit_16x16;
            this.simpleButtonUpdate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.simpleButtonUpdate.Location = new System.Drawing.Point(104, 205);
            this.simpleButtonUpdate.Name = "simpleButtonUpdate";
            this.simpleButtonUpdate.Size = new System.Drawing.Size(141, 22);
            this.simpleButtonUpdate.TabIndex = 47;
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
            this.groupBox1.Controls.Add(this.labelComboBoxPrinter);
            this.groupBox1.Controls.Add(this.comboBoxPrinter);
            this.groupBox1.Controls.Add(this.labelComboBoxFormat);
            this.groupBox1.Controls.Add(this.comboBoxFormat);
            this.groupBox1.Controls.Add(this.labelComboBoxOrientation);
            this.groupBox1.Controls.Add(this.comboBoxOrientation);
            this.groupBox1.Controls.Add(this.labelTextEditPaperSource);
            this.groupBox1.Controls.Add(this.textEditPaperSource);
            this.groupBox1.Controls.Add(this.labelTextSenderPrinter);
            this.groupBox1.Controls.Add(this.textSenderPrinter);
            this.groupBox1.Controls.Add(this.labelTextWardPrinter);
            this.groupBox1.Controls.Add(this.textWardPrinter);
            this.groupBox1.Controls.Add(this.simpleButtonAddInbound);
            this.groupBox1.Controls.Add(this.simpleButtonUpdate);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(251, 237);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "D R U C K E R";
            // 
            // OutboundPrinter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelInfo);
            this.Name = "OutboundPrinter";
            this.Size = new System.Drawing.Size(411, 247);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelComboBoxPrinter;
        private System.Windows.Forms.ComboBox comboBoxPrinter;
        private DevExpress.XtraEditors.LabelControl labelComboBoxFormat;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private DevExpress.XtraEditors.LabelControl labelComboBoxOrientation;
        private System.Windows.Forms.ComboBox comboBoxOrientation;
        private DevExpress.XtraEditors.LabelControl labelTextEditPaperSource;
        private DevExpress.XtraEditors.TextEdit textEditPaperSource;
        private DevExpress.XtraEditors.LabelControl labelTextSenderPrinter;
        private DevExpress.XtraEditors.TextEdit textSenderPrinter;
        private DevExpress.XtraEditors.LabelControl labelTextWardPrinter;
        private DevExpress.XtraEditors.TextEdit textWardPrinter;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddInbound;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdate;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
