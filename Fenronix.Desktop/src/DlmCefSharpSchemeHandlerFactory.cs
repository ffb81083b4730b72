/*
 * Acts as the scheme handler factory for the dlm and dlmp URL schemes. Each request is first
 * turned into a DlAppConfig by the OnSchemeCreate delegate, and then print URLs are handed to a
 * printer download on a new thread. The browser's load is stopped, and no response content is
 * produced.
 */
using CefSharp;
using ValteTra.Core.FileTypes;
using ValteTra.Core.bridania;
using System;
using System.Threading;

namespace Fenronix.Desktop
{
    public class DlmCefSharpSchemeHandlerFactory : ISchemeHandlerFactory
    {
        public const string SchemeNameDlm = "dlm";
        public const string SchemeNameDlmp = "dlmp";

        /// <summary>
        /// Supports interaction on framework level, UI Thread.
        /// </summary>
        public Func<string, IRequest, DlAppConfig> OnSchemeCreate;

        public IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request)
        {
            browser.StopLoad();
            // OnSchemeCreate must be assigned before the first dlm or dlmp request arrives,
            // otherwise every request throws here.
            if (OnSchemeCreate == null)
                throw new Exception("Critical Exception. OnSchemeCreate is not defined.");

            var config = OnSchemeCreate.Invoke(schemeName, request);

            // A plain dlm URL fails this prefix test, so only dlmp URLs start a download.
            if (request.Url.StartsWith(SchemeNameDlmp))
            {
                // The thread method receives the config and the full URL packed into one Tuple,
                // because a parameterized thread start takes a single object.
                new Thread(new BridaniaPrinter().DownloadData)
                  .Start(new Tuple<DlAppConfig, string>(config, request.Url));
            }

            return null;
        }
    }
}
