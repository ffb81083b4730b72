// Stand-in for DevExpress WinForms (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm): shows and closes a wait form.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A small borderless window with a caption, a description and a running progress bar.</summary>
    public class WaitForm : XtraForm
    {
        private readonly Label _caption = new Label { Text = "Bitte warten", Dock = DockStyle.Top, Height = 22, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label _description = new Label { Text = "...", Dock = DockStyle.Top, Height = 20 };

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(260, 74);
            Padding = new Padding(8);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top, Height = 14 });
            Controls.Add(_description);
            Controls.Add(_caption);
        }

        public virtual void SetCaption(string caption) => _caption.Text = caption;
        public virtual void SetDescription(string description) => _description.Text = description;
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : System.ComponentModel.Component
    {
        private readonly Control _parent;
        private readonly Type _formType;
        private Form _form;

        public SplashScreenManager(ContainerControl parentControl, Type splashFormType, bool useFadeIn, bool useFadeOut, Type parentType)
        {
            _parent = parentControl;
            _formType = splashFormType;
        }

        public bool IsSplashFormVisible => _form != null;

        /// <summary>Shows the wait form over the parent (centred) without blocking the caller.</summary>
        public void ShowWaitForm()
        {
            if (_form != null) return;
            _form = (Form)Activator.CreateInstance(_formType);
            _form.TopMost = true;
            _form.StartPosition = FormStartPosition.Manual;
            var area = _parent != null && _parent.IsHandleCreated ? _parent.RectangleToScreen(_parent.ClientRectangle) : Screen.PrimaryScreen.WorkingArea;
            _form.Location = new Point(area.X + (area.Width - _form.Width) / 2, area.Y + (area.Height - _form.Height) / 2);
            _form.Show();
            _form.Refresh();
        }

        public void CloseWaitForm()
        {
            if (_form == null) return;
            _form.Close();
            _form.Dispose();
            _form = null;
        }
    }
}
