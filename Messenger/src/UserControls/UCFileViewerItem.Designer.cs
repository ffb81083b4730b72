using System.ComponentModel;

namespace Messenger.UserControls
{
    partial class UcFileViewerItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcFileViewerItem));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btImage = new System.Windows.Forms.Button();
            this.tfFileName = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ZIP.png");
            this.imageList1.Images.SetKeyName(1, "AC3.png");
            this.imageList1.Images.SetKeyName(2, "ACE.png");
            this.imageList1.Images.SetKeyName(3, "ADE.png");
            this.imageList1.Images.SetKeyName(4, "ADP.png");
            this.imageList1.Images.SetKeyName(5, "AI.png");
            this.imageList1.Images.SetKeyName(6, "AIFF.png");
            this.imageList1.Images.SetKeyName(7, "AU.png");
            this.imageList1.Images.SetKeyName(8, "AVI.png");
            this.imageList1.Images.SetKeyName(9, "BAT.png");
            this.imageList1.Images.SetKeyName(10, "BIN.png");
            this.imageList1.Images.SetKeyName(11, "BMP.png");
            this.imageList1.Images.SetKeyName(12, "BUP.png");
            this.imageList1.Images.SetKeyName(13, "CAB.png");
            this.imageList1.Images.SetKeyName(14, "CAT.png");
            this.imageList1.Images.SetKeyName(15, "CHM.png");
            this.imageList1.Images.SetKeyName(16, "CSS.png");
            this.imageList1.Images.SetKeyName(17, "CUE.png");
            this.imageList1.Images.SetKeyName(18, "DAT.png");
            this.imageList1.Images.SetKeyName(19, "DCR.png");
            this.imageList1.Images.SetKeyName(20, "Default.png");
            this.imageList1.Images.SetKeyName(21, "DER.png");
            this.imageList1.Images.SetKeyName(22, "DIC.png");
            this.imageList1.Images.SetKeyName(23, "DIVX.png");
            this.imageList1.Images.SetKeyName(24, "DIZ.png");
            this.imageList1.Images.SetKeyName(25, "DLL.png");
            this.imageList1.Images.SetKeyName(26, "DOC.png");
            this.imageList1.Images.SetKeyName(27, "DOCX.png");
            this.imageList1.Images.SetKeyName(28, "DOS.png");
            this.imageList1.Images.SetKeyName(29, "DVD.png");
            this.imageList1.Images.SetKeyName(30, "DWG.png");
            this.imageList1.Images.SetKeyName(31, "DWT.png");
            this.imageList1.Images.SetKeyName(32, "EMF.png");
            this.imageList1.Images.SetKeyName(33, "EXC.png");
            this.imageList1.Images.SetKeyName(34, "FON.png");
            this.imageList1.Images.SetKeyName(35, "GIF.png");
            this.imageList1.Images.SetKeyName(36, "HL7.png");
            this.imageList1.Images.SetKeyName(37, "HLP.png");
            this.imageList1.Images.SetKeyName(38, "HTML.png");
            this.imageList1.Images.SetKeyName(39, "IFO.png");
            this.imageList1.Images.SetKeyName(40, "INF.png");
            this.imageList1.Images.SetKeyName(41, "INI.png");
            this.imageList1.Images.SetKeyName(42, "INS.png");
            this.imageList1.Images.SetKeyName(43, "IP.png");
            this.imageList1.Images.SetKeyName(44, "ISO.png");
            this.imageList1.Images.SetKeyName(45, "ISP.png");
            this.imageList1.Images.SetKeyName(46, "JAVA.png");
            this.imageList1.Images.SetKeyName(47, "JFIF.png");
            this.imageList1.Images.SetKeyName(48, "JPEG.png");
            this.imageList1.Images.SetKeyName(49, "JPG.png");
            this.imageList1.Images.SetKeyName(50, "LDT.png");
            this.imageList1.Images.SetKeyName(51, "LOG.png");
            this.imageList1.Images.SetKeyName(52, "M4A.png");
            this.imageList1.Images.SetKeyName(53, "MID.png");
            this.imageList1.Images.SetKeyName(54, "MMF.png");
            this.imageList1.Images.SetKeyName(55, "MMM.png");
            this.imageList1.Images.SetKeyName(56, "MOV.png");
            this.imageList1.Images.SetKeyName(57, "MOVIE.png");
            this.imageList1.Images.SetKeyName(58, "MP2.png");
            this.imageList1.Images.SetKeyName(59, "MP2V.png");
            this.imageList1.Images.SetKeyName(60, "MP3.png");
            this.imageList1.Images.SetKeyName(61, "MP4.png");
            this.imageList1.Images.SetKeyName(62, "MPE.png");
            this.imageList1.Images.SetKeyName(63, "MPEG.png");
            this.imageList1.Images.SetKeyName(64, "MPG.png");
            this.imageList1.Images.SetKeyName(65, "MPV2.png");
            this.imageList1.Images.SetKeyName(66, "NFO.png");
            this.imageList1.Images.SetKeyName(67, "PDD.png");
            this.imageList1.Images.SetKeyName(68, "PDF.png");
            this.imageList1.Images.SetKeyName(69, "PHP.png");
            this.imageList1.Images.SetKeyName(70, "PNG.png");
            this.imageList1.Images.SetKeyName(71, "PPT.png");
            this.imageList1.Images.SetKeyName(72, "PPTX.png");
            this.imageList1.Images.SetKeyName(73, "preview.png");
            this.imageList1.Images.SetKeyName(74, "PSD.png");
            this.imageList1.Images.SetKeyName(75, "RAR.png");
            this.imageList1.Images.SetKeyName(76, "REG.png");
            this.imageList1.Images.SetKeyName(77, "RTF.png");
            this.imageList1.Images.SetKeyName(78, "SCP.png");
            this.imageList1.Images.SetKeyName(79, "THEME.png");
            this.imageList1.Images.SetKeyName(80, "TIF.png");
            this.imageList1.Images.SetKeyName(81, "TIFF.png");
            this.imageList1.Images.SetKeyName(82, "TLB.png");
            this.imageList1.Images.SetKeyName(83, "TTF.png");
            this.imageList1.Images.SetKeyName(84, "TXT.png");
            this.imageList1.Images.SetKeyName(85, "UIS.png");
            this.imageList1.Images.SetKeyName(86, "URL.png");
            this.imageList1.Images.SetKeyName(87, "VBS.png");
            this.imageList1.Images.SetKeyName(88, "VCR.png");
            this.imageList1.Images.SetKeyName(89, "VOB.png");
            this.imageList1.Images.SetKeyName(90, "WAV.png");
            this.imageList1.Images.SetKeyName(91, "WBA.png");
            this.imageList1.Images.SetKeyName(92, "WMA.png");
            this.imageList1.Images.SetKeyName(93, "WMV.png");
            this.imageList1.Images.SetKeyName(94, "WPL.png");
            this.imageList1.Images.SetKeyName(95, "WRI.png");
            this.imageList1.Images.SetKeyName(96, "WTX.png");
            this.imageList1.Images.SetKeyName(97, "xls.png");
            this.imageList1.Images.SetKeyName(98, "XLSX.png");
            this.imageList1.Images.SetKeyName(99, "XML.png");
            this.imageList1.Images.SetKeyName(100, "XSL.png");
            this.imageList1.Images.SetKeyName(101, "ZAP.png");
            // 
            // btImage
            // 
            this.btImage.BackColor = System.Drawing.Color.Transparent;
            this.btImage.FlatAppearance.BorderSize = 0;
            this.btImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btImage.ForeColor = System.Drawing.Color.Transparent;
            this.btImage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btImage.ImageIndex = 9;
            this.btImage.ImageList = this.imageList1;
            this.btImage.Location = new System.Drawing.Point(0, 0);
            this.btImage.Name = "btImage";
            this.btImage.Size = new System.Drawing.Size(45, 58);
            this.btImage.TabIndex = 0;
            this.btImage.UseVisualStyleBackColor = false;
            this.btImage.Click += new System.EventHandler(this.btImage_Click);
            this.btImage.MouseEnter += new System.EventHandler(this.tfFileName_MouseEnter);
            this.btImage.MouseLeave += new System.EventHandler(this.btImage_MouseLeave);
            // 
            // tfFileName
            // 
            this.tfFileName.AutoSize = true;
            this.tfFileName.Location = new System.Drawing.Point(51, 11);
            this.tfFileName.Name = "tfFileName";
            this.tfFileName.Size = new System.Drawing.Size(0, 13);
            this.tfFileName.TabIndex = 1;
            this.tfFileName.Click += new System.EventHandler(this.tfFileName_Click);
            this.tfFileName.MouseEnter += new System.EventHandler(this.tfFileName_MouseEnter);
            this.tfFileName.MouseLeave += new System.EventHandler(this.btImage_MouseLeave);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(51, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 26);
            this.button1.TabIndex = 2;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.button1, "Datei speichern");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // UCFileViewerItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tfFileName);
            this.Controls.Add(this.btImage);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "UcFileViewerItem";
            this.Size = new System.Drawing.Size(243, 61);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCFileViewerItem_MouseClick);
            this.MouseEnter += new System.EventHandler(this.tfFileName_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.btImage_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btImage;
        private System.Windows.Forms.Label tfFileName;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
