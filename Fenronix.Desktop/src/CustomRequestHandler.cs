/*
 * Rejects every TLS certificate error raised by the embedded browser by cancelling the failing
 * request.
 */
using CefSharp;
using CefSharp.Handler;
using System.Threading.Tasks;

namespace Fenronix.Desktop
{
    public class CustomRequestHandler : RequestHandler
    {
        protected override bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            Task.Run(() =>
            {
                if (!callback.IsDisposed)
                {
                    using (callback)
                    {
                        callback.Continue(false);
                    }
                }
            });

            // Returning true tells CefSharp the callback will be answered later; a worker thread
            // then cancels the request, and the disposed check skips a callback already released.
            return true;
        }
    }
}
