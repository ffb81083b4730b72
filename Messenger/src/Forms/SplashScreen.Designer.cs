namespace Messenger.Forms
{
    partial class SplashScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.bgwCheckInstallation = new System.ComponentModel.BackgroundWorker();
            this.lblInformationText = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelControlCurrentVersion = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // bgwCheckInstallation
            // 
            this.bgwCheckInstallation.WorkerReportsProgress = true;
            this.bgwCheckInstallation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCheckInstallation_DoWork);
            this.bgwCheckInstallation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCheckInstallation_RunWorkerCompleted);
            // 
            // lblInformationText
            // 
            this.lblInformationText.BackColor = System.Drawing.Color.Transparent;
            this.lblInformationText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInformationText.ForeColor = System.Drawing.Color.Black;
            this.lblInformationText.Location = new System.Drawing.Point(35, 168);
            this.lblInformationText.Name = "lblInformationText";
            this.lblInformationText.Size = new System.Drawing.Size(278, 96);
            this.lblInformationText.TabIndex = 0;
            this.lblInformationText.Text = "check";
            this.lblInformationText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(38, 271);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(500, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 2;
            this.progressBar.Value = 50;
            // 
            // labelControlCurrentVersion
            // 
            this.labelControlCurrentVersion.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlCurrentVersion.Location = new System.Drawing.Point(38, 110);
            this.labelControlCurrentVersion.Name = "labelControlCurrentVersion";
            this.labelControlCurrentVersion.Size = new System.Drawing.Size(66, 12);
            this.labelControlCurrentVersion.TabIndex = 3;
            this.labelControlCurrentVersion.Text = "Version: x.x.x.x";
            // 
            // SplashScreen
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Center;
            this.BackgroundImageStore = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImageStore")));
            this.ClientSize = new System.Drawing.Size(580, 314);
            this.ControlBox = false;
            this.Controls.Add(this.labelControlCurrentVersion);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblInformationText);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(580, 314);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(580, 314);
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.Shown += new System.EventHandler(this.SplashScreen_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bgwCheckInstallation;
        private System.Windows.Forms.Label lblInformationText;
        private System.Windows.Forms.ProgressBar progressBar;
        private DevExpress.XtraEditors.LabelControl labelControlCurrentVersion;
    }
}
