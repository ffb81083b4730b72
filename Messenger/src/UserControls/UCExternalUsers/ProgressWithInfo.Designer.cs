namespace Messenger.UserControls.UCExternalUsers
{
    partial class ProgressWithInfo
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
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.TabIndex = 1;
            // 
            // ProgressWithInfo
            // 
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.Name = "ProgressWithInfo";
            this.Size = new System.Drawing.Size(146, 22);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
