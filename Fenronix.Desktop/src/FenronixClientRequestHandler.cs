using CefSharp;
using CefSharp.Handler;
using ValteTra.Core.FileTypes;
using ValteTra.Core.bridania;
using log4net;
using System;
using System.Reflection;
using System.Threading;

namespace Fenronix.Desktop
{
    public class FenronixClientRequestHandler : RequestHandler
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        DlAppConfig config;

        public FenronixClientRequestHandler(DlAppConfig argumentConfig)
        {
            config = argumentConfig;
        }

        /// <summary>
        /// Called on the UI thread before browser navigation. Return true to cancel the navigation or false
        /// to allow the navigation to proceed. The request object cannot be modified in this callback.
        /// </summary>
        /// <param name="chromiumWebBrowser">ChromiumWebBrowser control</param>
        /// <param name="browser">IBrowser</param>
        /// <param name="frame">The IFrame the navigation is occuring in</param>
        /// <param name="request">IRequest</param>
        /// <param name="userGesture">True if the request is generated as the result of a user gesture</param>
        /// <param name="isRedirect">True if the request represents a server-side redirect</param>
        /// <returns>
        /// true to cancel the navigation or false to allow the navigation to proceed.
        /// </returns>
        protected override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            if (!request.Url.StartsWith("fenronix") && !request.Url.StartsWith("bridania") && !request.Url.StartsWith("dlm"))
                return false;

            Log.Debug($"OnBeforeBrowse: Url = {request.Url}");

            try
            {
                if (request.Url.StartsWith("dlmp"))
                {
                    Log.Debug($"handle dlmp {request.Url}");
                    new Thread(new BridaniaPrinter().DownloadData).Start(new Tuple<DlAppConfig, string>(config, request.Url));
                }
                else
                {
                    var pr = new System.Diagnostics.ProcessStartInfo
                    {
                        UseShellExecute = true,
                        FileName = request.Url,
                    };

                    Log.Debug($"handle call: {pr.FileName}");
                    var p = System.Diagnostics.Process.Start(pr);
                    p?.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error on OnBeforeBrowse, Url = {request.Url}", ex);
            }

            return true;
        }
    }
}
