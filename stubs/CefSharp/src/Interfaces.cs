// Stand-in for CefSharp (the Chromium browser engine): the browser, frame, request and handler
// interfaces and the plain types they pass.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CefSharp
{
    public interface IWebBrowser : IDisposable
    {
        IBrowser GetBrowser();
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
        int GetFrameCount();
        List<long> GetFrameIdentifiers();
        IFrame GetFrame(long identifier);
        void StopLoad();
    }

    public interface IFrame
    {
        string Url { get; }
        bool IsMain { get; }
        void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1);
        IRequest CreateRequest(bool initializePostData = true);
        void LoadRequest(IRequest request);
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
        IPostDataElement CreatePostDataElement();
        bool AddElement(IPostDataElement element);
    }

    public interface IPostDataElement
    {
        byte[] Bytes { get; set; }
    }

    public interface IRequestCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(bool allow);
    }

    public interface IBeforeDownloadCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback : IDisposable
    {
    }

    public interface IRequestHandler
    {
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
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
    }

    public interface IDomNode
    {
    }

    public class JavascriptException
    {
    }

    public enum KeyType
    {
        RawKeyDown = 0
    }

    [Flags]
    public enum CefEventFlags : uint
    {
        None = 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3
    }

    /// <summary>The error a request failed with (no request is made here).</summary>
    public enum CefErrorCode
    {
        None = 0
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame, int httpStatusCode)
        {
            Frame = frame;
            Url = frame?.Url;
        }

        public IFrame Frame { get; }
        public string Url { get; }
    }

    /// <summary>A download as the download handler hears of it (no page downloads anything here).</summary>
    public class DownloadItem
    {
        public int Id { get; set; }
        public string SuggestedFileName { get; set; }
        public string FullPath { get; set; }
        public long ReceivedBytes { get; set; }
        public long TotalBytes { get; set; }
        public int PercentComplete { get; set; } = -1;
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public bool IsInProgress { get; set; }
        public bool IsComplete { get; set; }
    }
}
