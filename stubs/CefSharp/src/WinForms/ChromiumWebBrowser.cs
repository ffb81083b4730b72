// Stand-in for CefSharp.WinForms (the Chromium browser control): a plain control that shows its
// address. It loads its address once its window exists, asks the handlers as the engine does and
// raises FrameLoadEnd; Ctrl/Alt key presses go to the keyboard handler. Nothing is downloaded.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly Browser _browser;
        private string _address;
        private bool _initialized;

        public ChromiumWebBrowser(string address)
        {
            _address = address ?? "";
            _browser = new Browser(this);
            BackColor = Color.White;
        }

        public IJavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();
        public IRequestHandler RequestHandler { get; set; }
        public IKeyboardHandler KeyboardHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }
        public IRenderProcessMessageHandler RenderProcessMessageHandler { get; set; }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler IsBrowserInitializedChanged;

        public IBrowser GetBrowser() => _browser;

        internal void SetAddress(string address)
        {
            _address = address;
            Invalidate();
        }

        internal void RaiseFrameLoadEnd(FrameLoadEndEventArgs e)
        {
            FrameLoadEnd?.Invoke(this, e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_initialized) return;
            _initialized = true;
            IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty);
            if (_address.Length > 0) ((Frame)_browser.MainFrame).LoadUrl(_address);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "[browser stand-in] " + _address, Font, ClientRectangle, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (KeyboardHandler != null && (keyData & (Keys.Control | Keys.Alt)) != 0)
            {
                var flags = CefEventFlags.None;
                if ((keyData & Keys.Control) != 0) flags |= CefEventFlags.ControlDown;
                if ((keyData & Keys.Shift) != 0) flags |= CefEventFlags.ShiftDown;
                if ((keyData & Keys.Alt) != 0) flags |= CefEventFlags.AltDown;
                var code = (int)(keyData & Keys.KeyCode);
                var shortcut = false;
                if (KeyboardHandler.OnPreKeyEvent(this, _browser, KeyType.RawKeyDown, code, code, flags, false, ref shortcut)
                    || KeyboardHandler.OnKeyEvent(this, _browser, KeyType.RawKeyDown, code, code, flags, false))
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
