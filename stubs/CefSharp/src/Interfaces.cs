// Stand-in for CefSharp (the Chromium browser engine): the browser, frame, request and handler
// interfaces and the plain types they pass.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CefSharp
{
    public interface IWebBrowser : IDisposable
    {
        string Address { get; }
        bool IsBrowserInitialized { get; }
        IJavascriptObjectRepository JavascriptObjectRepository { get; }
        IRequestHandler RequestHandler { get; set; }
        IKeyboardHandler KeyboardHandler { get; set; }
        IDownloadHandler DownloadHandler { get; set; }
        IRenderProcessMessageHandler RenderProcessMessageHandler { get; set; }
        event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        IBrowser GetBrowser();
        void Load(string url);
    }

    public interface IBrowser
    {
        int Identifier { get; }
        IFrame MainFrame { get; }
        bool IsLoading { get; }
        int GetFrameCount();
        List<long> GetFrameIdentifiers();
        IFrame GetFrame(long identifier);
        void StopLoad();
    }

    public interface IFrame
    {
        long Identifier { get; }
        string Name { get; }
        string Url { get; }
        bool IsMain { get; }
        bool IsValid { get; }
        IBrowser Browser { get; }
        void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1);
        IRequest CreateRequest(bool initializePostData = true);
        void LoadRequest(IRequest request);
        void LoadUrl(string url);
    }

    public interface IRequest
    {
        string Url { get; set; }
        string Method { get; set; }
        NameValueCollection Headers { get; set; }
        IPostData PostData { get; }
        void InitializePostData();
    }

    public interface IPostData
    {
        IList<IPostDataElement> Elements { get; }
        IPostDataElement CreatePostDataElement();
        bool AddElement(IPostDataElement element);
    }

    public interface IPostDataElement
    {
        byte[] Bytes { get; set; }
        string File { get; set; }
    }

    public interface IRequestCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(bool allow);
        void Cancel();
    }

    public interface IBeforeDownloadCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Cancel();
    }

    public interface IRequestHandler
    {
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
        bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback);
    }

    public interface IKeyboardHandler
    {
        bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);
        bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
    }

    public interface IDownloadHandler
    {
        bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod);
        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public interface IRenderProcessMessageHandler
    {
        void OnContextCreated(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);
        void OnContextReleased(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);
        void OnFocusedNodeChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IDomNode node);
        void OnUncaughtException(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, JavascriptException exception);
    }

    public interface ISchemeHandlerFactory
    {
        IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request);
    }

    public interface IResourceHandler : IDisposable
    {
    }

    public interface ISslInfo
    {
        CertStatus CertStatus { get; }
    }

    public interface IDomNode
    {
        string TagName { get; }
        string this[string attributeName] { get; }
    }

    public class JavascriptException
    {
        public string Message { get; set; }
        public string StackTrace { get; set; }
    }

    public enum KeyType
    {
        RawKeyDown = 0,
        KeyDown,
        KeyUp,
        Char
    }

    [Flags]
    public enum CefEventFlags : uint
    {
        None = 0,
        CapsLockOn = 1 << 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3
    }

    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        Aborted = -3,
        CertAuthorityInvalid = -202
    }

    [Flags]
    public enum CertStatus
    {
        None = 0
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame, int httpStatusCode)
        {
            Browser = browser;
            Frame = frame;
            HttpStatusCode = httpStatusCode;
            Url = frame?.Url;
        }

        public IBrowser Browser { get; }
        public IFrame Frame { get; }
        public string Url { get; }
        public int HttpStatusCode { get; }
    }

    public class DownloadItem
    {
        public int Id { get; set; }
        public string Url { get; set; }
        public string OriginalUrl { get; set; }
        public string SuggestedFileName { get; set; }
        public string FullPath { get; set; }
        public string MimeType { get; set; }
        public long ReceivedBytes { get; set; }
        public long TotalBytes { get; set; }
        public long CurrentSpeed { get; set; }
        public int PercentComplete { get; set; } = -1;
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public bool IsValid { get; set; } = true;
        public bool IsInProgress { get; set; }
        public bool IsComplete { get; set; }
        public bool IsCancelled { get; set; }
    }
}
