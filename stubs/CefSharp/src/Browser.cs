// Stand-in for CefSharp (the Chromium browser engine): one browser with one main frame. No page
// is fetched or rendered; the frame keeps the scripts and requests it is given.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CefSharp
{
    public class Request : IRequest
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

    public class PostData : IPostData
    {
        public IList<IPostDataElement> Elements { get; } = new List<IPostDataElement>();
        public IPostDataElement CreatePostDataElement() => new PostDataElement();

        public bool AddElement(IPostDataElement element)
        {
            Elements.Add(element);
            return true;
        }
    }

    public class PostDataElement : IPostDataElement
    {
        public byte[] Bytes { get; set; }
        public string File { get; set; }
    }

    public class Frame : IFrame
    {
        private readonly Browser _browser;

        internal Frame(Browser browser, long identifier, bool isMain)
        {
            _browser = browser;
            Identifier = identifier;
            IsMain = isMain;
        }

        public long Identifier { get; }
        public string Name { get; set; } = "";
        public string Url { get; internal set; } = "";
        public bool IsMain { get; }
        public bool IsValid => true;
        public IBrowser Browser => _browser;

        /// <summary>Every script given to the frame, oldest first.</summary>
        public List<string> ExecutedScripts { get; } = new List<string>();

        /// <summary>Every request the frame was asked to load, oldest first.</summary>
        public List<IRequest> LoadedRequests { get; } = new List<IRequest>();

        public void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1)
        {
            ExecutedScripts.Add(code);
        }

        public IRequest CreateRequest(bool initializePostData = true)
        {
            var request = new Request();
            if (initializePostData) request.InitializePostData();
            return request;
        }

        public void LoadRequest(IRequest request)
        {
            LoadedRequests.Add(request);
            _browser.Navigate(this, request);
        }

        public void LoadUrl(string url)
        {
            _browser.Navigate(this, new Request { Url = url });
        }
    }

    public class Browser : IBrowser
    {
        private static int _nextId;
        private readonly IWebBrowser _owner;
        private readonly Frame _mainFrame;

        internal Browser(IWebBrowser owner)
        {
            _owner = owner;
            Identifier = ++_nextId;
            _mainFrame = new Frame(this, 1, true);
        }

        public int Identifier { get; }
        public IFrame MainFrame => _mainFrame;
        public bool IsLoading { get; private set; }
        public bool LoadStopped { get; private set; }

        public int GetFrameCount() => 1;
        public List<long> GetFrameIdentifiers() => new List<long> { _mainFrame.Identifier };
        public IFrame GetFrame(long identifier) => identifier == _mainFrame.Identifier ? _mainFrame : null;

        public void StopLoad()
        {
            LoadStopped = true;
            IsLoading = false;
        }

        /// <summary>
        /// A navigation as the engine reports it: the request handler may cancel it; otherwise the
        /// frame takes the address, the script context is created and the load ends with 200.
        /// </summary>
        internal void Navigate(Frame frame, IRequest request)
        {
            LoadStopped = false;
            if (_owner.RequestHandler != null && _owner.RequestHandler.OnBeforeBrowse(_owner, this, frame, request, false, false))
                return;
            IsLoading = true;
            frame.Url = request.Url ?? "";
            (_owner as WinForms.ChromiumWebBrowser)?.SetAddress(frame.Url);
            _owner.RenderProcessMessageHandler?.OnContextCreated(_owner, this, frame);
            IsLoading = false;
            if (LoadStopped) return;
            (_owner as WinForms.ChromiumWebBrowser)?.RaiseFrameLoadEnd(new FrameLoadEndEventArgs(this, frame, 200));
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

        public static void ExecuteScriptAsync(this IFrame frame, string script)
        {
            frame.ExecuteJavaScriptAsync(script);
        }

        public static void ShowDevTools(this IWebBrowser browser)
        {
            if (browser is WinForms.ChromiumWebBrowser chromium) chromium.DevToolsShown = true;
        }

        public static void Find(this IWebBrowser browser, string searchText, bool forward, bool matchCase, bool findNext)
        {
            if (browser is WinForms.ChromiumWebBrowser chromium) chromium.FindText = searchText;
        }

        public static void StopFinding(this IWebBrowser browser, bool clearSelection)
        {
            if (browser is WinForms.ChromiumWebBrowser chromium) chromium.FindText = null;
        }
    }
}
