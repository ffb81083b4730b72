using CefSharp;
using ValteTra.Core.Logging;
using log4net;
using System;
using System.Reflection;


namespace Fenronix.Desktop
{
    /// <summary>
    /// Used to implement processing of Inter-Process messages in the Render process.
    /// </summary>
    class RenderProcessMessageHandler : IRenderProcessMessageHandler
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public EventHandler<RenderProcessOnContextCreatedEventArgs> OnContextCreatedHandler;

        /// <summary>
        /// Calls fired in Render process
        /// </summary>
        /// <param name="browserControl"></param>
        /// <param name="browser">browser instance</param>
        /// <param name="frame">specific frame</param>
        void IRenderProcessMessageHandler.OnContextCreated(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
            var renderProcessScript = EmbeddedResourceLoader.ReadResource("js.FixGdtFormSubmitOnLoad.js");
            frame.ExecuteJavaScriptAsync(renderProcessScript);
            OnContextCreatedHandler?.Invoke(this, new RenderProcessOnContextCreatedEventArgs
            {
                Browser = browser,
                BrowserControl = browserControl,
                Frame = frame
            });
        }

        public void OnContextReleased(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
            Log.Verbose("OnContextReleased");
        }

        public void OnFocusedNodeChanged(IWebBrowser browserControl, IBrowser browser, IFrame frame, IDomNode node)
        {
            Log.Verbose("OnFocusedNodeChanged");
        }

        public void OnUncaughtException(IWebBrowser browserControl, IBrowser browser, IFrame frame, JavascriptException exception)
        {
            Log.Verbose("OnUncaughtException");
        }
    }

    class RenderProcessOnContextCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the browser control.
        /// </summary>
        public IWebBrowser BrowserControl { get; set; }
        /// <summary>
        /// Gets or sets the browser.
        /// </summary>
        public IBrowser Browser { get; set; }
        /// <summary>
        /// Gets or sets the frame.
        /// </summary>
        public IFrame Frame { get; set; }
    }
}
