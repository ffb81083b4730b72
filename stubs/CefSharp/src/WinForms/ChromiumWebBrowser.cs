// Stand-in for CefSharp.WinForms (the Chromium browser control): a plain control that shows its
// address. It loads its address once its window exists (or on Load), asks the handlers as the
// engine does and raises FrameLoadEnd; Ctrl/Alt/Shift key presses go to the keyboard handler;
// Download hands a file to the download handler.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly Browser _browser;
        private int _downloadId;

        public ChromiumWebBrowser(string address)
        {
            Address = address ?? "";
            _browser = new Browser(this);
            BackColor = Color.White;
        }

        public string Address { get; private set; }
        public bool IsBrowserInitialized { get; private set; }
        public bool DevToolsShown { get; internal set; }
        public string FindText { get; internal set; }

        public IJavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();
        public IRequestHandler RequestHandler { get; set; }
        public IKeyboardHandler KeyboardHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }
        public IRenderProcessMessageHandler RenderProcessMessageHandler { get; set; }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler IsBrowserInitializedChanged;
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        public IBrowser GetBrowser() => _browser;

        public void Load(string url)
        {
            _browser.MainFrame.LoadUrl(url);
        }

        internal void SetAddress(string address)
        {
            Address = address;
            AddressChanged?.Invoke(this, new AddressChangedEventArgs(_browser, address));
            Invalidate();
        }

        internal void RaiseFrameLoadEnd(FrameLoadEndEventArgs e)
        {
            FrameLoadEnd?.Invoke(this, e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (IsBrowserInitialized) return;
            IsBrowserInitialized = true;
            IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty);
            if (Address.Length > 0) Load(Address);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "[browser stand-in] " + Address, Font, ClientRectangle, ForeColor,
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

        /// <summary>
        /// A download as the engine reports it: the handler may refuse it, chooses the target path
        /// through the callback, and hears of the finished download. file:, http: and https:
        /// addresses are fetched.
        /// </summary>
        public DownloadItem Download(string url)
        {
            if (DownloadHandler == null || !DownloadHandler.CanDownload(this, _browser, url, "GET"))
                return null;
            var uri = new Uri(url);
            var item = new DownloadItem
            {
                Id = ++_downloadId,
                Url = url,
                OriginalUrl = url,
                SuggestedFileName = Path.GetFileName(uri.LocalPath),
                StartTime = DateTime.Now,
                IsInProgress = true,
                PercentComplete = 0
            };
            var callback = new BeforeDownloadCallback();
            DownloadHandler.OnBeforeDownload(this, _browser, item, callback);
            if (callback.DownloadPath == null)
            {
                item.IsInProgress = false;
                item.IsCancelled = true;
                DownloadHandler.OnDownloadUpdated(this, _browser, item, new DownloadItemCallback());
                return item;
            }
            item.FullPath = callback.DownloadPath;
            using (var client = new WebClient())
            {
                client.DownloadFile(uri, item.FullPath);
            }
            item.TotalBytes = item.ReceivedBytes = new FileInfo(item.FullPath).Length;
            item.PercentComplete = 100;
            item.EndTime = DateTime.Now;
            item.IsInProgress = false;
            item.IsComplete = true;
            DownloadHandler.OnDownloadUpdated(this, _browser, item, new DownloadItemCallback());
            return item;
        }

        private class BeforeDownloadCallback : IBeforeDownloadCallback
        {
            public string DownloadPath { get; private set; }
            public bool IsDisposed { get; private set; }
            public void Continue(string downloadPath, bool showDialog) => DownloadPath = downloadPath;
            public void Dispose() => IsDisposed = true;
        }

        private class DownloadItemCallback : IDownloadItemCallback
        {
            public bool IsDisposed { get; private set; }
            public void Cancel() { }
            public void Dispose() => IsDisposed = true;
        }
    }
}

namespace CefSharp
{
    public class AddressChangedEventArgs : EventArgs
    {
        public AddressChangedEventArgs(IBrowser browser, string address)
        {
            Browser = browser;
            Address = address;
        }

        public IBrowser Browser { get; }
        public string Address { get; }
    }
}
