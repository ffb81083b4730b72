// Stand-in for CefSharp (the Chromium browser engine): one browser with one main frame. No page
// is fetched or rendered and no script runs; a navigation asks the handlers and raises the events
// as the engine does.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CefSharp
{
    internal class Request : IRequest
    {
        public string Url { get; set; }
        public string Method { get; set; } = "GET";
        public NameValueCollection Headers { get; set; } = new NameValueCollection();
        public IPostData PostData { get; private set; }

        public void InitializePostData()
        {
            if (PostData == null) PostData = new PostData();
        }
    }

    internal class PostData : IPostData
    {
        private readonly List<IPostDataElement> _elements = new List<IPostDataElement>();

        public IPostDataElement CreatePostDataElement() => new PostDataElement();

        public bool AddElement(IPostDataElement element)
        {
            _elements.Add(element);
            return true;
        }
    }

    internal class PostDataElement : IPostDataElement
    {
        public byte[] Bytes { get; set; }
    }

    internal class Frame : IFrame
    {
        private readonly Browser _browser;

        internal Frame(Browser browser, long identifier, bool isMain)
        {
            _browser = browser;
            Identifier = identifier;
            IsMain = isMain;
        }

        internal long Identifier { get; }
        public string Url { get; internal set; } = "";
        public bool IsMain { get; }

        public void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1)
        {
        }

        public IRequest CreateRequest(bool initializePostData = true)
        {
            var request = new Request();
            if (initializePostData) request.InitializePostData();
            return request;
        }

        public void LoadRequest(IRequest request)
        {
            _browser.Navigate(this, request);
        }

        internal void LoadUrl(string url)
        {
            _browser.Navigate(this, new Request { Url = url });
        }
    }

    internal class Browser : IBrowser
    {
        private readonly WinForms.ChromiumWebBrowser _owner;
        private readonly Frame _mainFrame;
        private bool _loadStopped;

        internal Browser(WinForms.ChromiumWebBrowser owner)
        {
            _owner = owner;
            _mainFrame = new Frame(this, 1, true);
        }

        public IFrame MainFrame => _mainFrame;

        public int GetFrameCount() => 1;
        public List<long> GetFrameIdentifiers() => new List<long> { _mainFrame.Identifier };
        public IFrame GetFrame(long identifier) => identifier == _mainFrame.Identifier ? _mainFrame : null;

        public void StopLoad()
        {
            _loadStopped = true;
        }

        /// <summary>
        /// A navigation as the engine reports it: the request handler may cancel it; otherwise the
        /// frame takes the address, the script context is created and the load ends with 200.
        /// </summary>
        internal void Navigate(Frame frame, IRequest request)
        {
            _loadStopped = false;
            if (_owner.RequestHandler != null && _owner.RequestHandler.OnBeforeBrowse(_owner, this, frame, request, false, false))
                return;
            frame.Url = request.Url ?? "";
            _owner.SetAddress(frame.Url);
            _owner.RenderProcessMessageHandler?.OnContextCreated(_owner, this, frame);
            if (_loadStopped) return;
            _owner.RaiseFrameLoadEnd(new FrameLoadEndEventArgs(this, frame, 200));
        }
    }

    public static class WebBrowserExtensions
    {
        public static IFrame GetMainFrame(this IWebBrowser browser)
        {
            return browser.GetBrowser()?.MainFrame;
        }

        public static void ExecuteScriptAsync(this IWebBrowser browser, string script)
        {
            browser.GetMainFrame()?.ExecuteJavaScriptAsync(script);
        }

        public static void ShowDevTools(this IWebBrowser browser)
        {
        }

        public static void Find(this IWebBrowser browser, string searchText, bool forward, bool matchCase, bool findNext)
        {
        }

        public static void StopFinding(this IWebBrowser browser, bool clearSelection)
        {
        }
    }
}
