/*
 * Connects the order-entry page in a ChromiumWebBrowser to the desktop host. It injects scripts
 * that wire page buttons and printer fields to JavaScript-bound objects, and it receives the
 * callbacks those scripts make to print, close the form or set file data. All injected scripts run
 * in the frame chosen by GetOrderEntryDocument, and they expect _msngrOrderEntryIntegration and
 * _msngrBrowserArgument to be bound there. The Register methods and UploadFileData only queue
 * script and return before the page runs it.
 */
using CefSharp;
using CefSharp.WinForms;
using ValteTra.Core.Browser;
using ValteTra.Core.FileTypes;
using ValteTra.Core.bridania;
using ValteTra.Core.bridania.OrderEntry.Command;
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Fenronix.Desktop
{
    public class OrderEntryIntegration : IOrderEntryIntegration
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ChromiumWebBrowser _browser;
        private readonly MessengerBrowserArgument _argument;
        private readonly CefSharpBrowserForm _cefSharpBrowserForm;

        public OrderEntryIntegration(CefSharpBrowserForm form, ChromiumWebBrowser chromiumWebBrowser, MessengerBrowserArgument argument)
        {
            _cefSharpBrowserForm = form;
            _browser = chromiumWebBrowser;
            _argument = argument;
        }

        /// <summary>
        /// With a single frame, the main frame is used. Otherwise the first frame whose URL
        /// contains orderxp.php is used, and the main frame is the fallback when none matches.
        /// </summary>
        private IFrame GetOrderEntryDocument()
        {
            var browser = _browser.GetBrowser();
            if (browser.GetFrameCount() == 1)
                return browser.MainFrame;

            foreach (var identifier in browser.GetFrameIdentifiers())
            {
                var frame = browser.GetFrame(identifier);
                if (frame.Url.Contains("orderxp.php"))
                    return frame;
            }

            return browser.MainFrame;
        }

        public void RegisterWinCmdHandler()
        {
            // A click on #wincmd sends its value to OnWinCmd and then clears the field. The
            // printer fields BCPRINT, PSPRINT4 and PSPRINT5 are filled from the argument object,
            // and any element that is absent when the script runs is skipped.
            const string script = @"
                var elem = document.getElementById('wincmd');
                if(elem !== undefined && elem !== null) {
                    console.log(elem);
                    elem.addEventListener ('click', function () {
                        var that = document.getElementById('wincmd');
                        _msngrOrderEntryIntegration.OnWinCmd(that.value);
                        that.value = '';
                        console.log('invokeClick(\'wincmd\')');
                    }, false);
                    console.log('addEventListener(\'wincmd\')');
                }
                
                var bcprint = document.getElementById('BCPRINT');
                if(bcprint !== undefined && bcprint !== null) { bcprint.value = _msngrBrowserArgument.BarcodePrinter(); }
                var psprint4 = document.getElementById('PSPRINT4');
                if(psprint4 !== undefined && psprint4 !== null ) { psprint4.value = _msngrBrowserArgument.BegleitschreibenPA4rinter(); }
                var psprint5 = document.getElementById('PSPRINT5');
                if(psprint5 !== undefined && psprint5 !== null ) { psprint5.value = _msngrBrowserArgument.BegleitschreibenPA5rinter(); }
            ";

            var frame = GetOrderEntryDocument();
            frame.ExecuteJavaScriptAsync(script);
        }

        public void RegisterWinCloseHandler()
        {
            // A click on #winclose calls OnWinClose; if the element is absent when the script
            // runs, no listener is attached.
            const string script = @"
                var elem = document.getElementById('winclose');
                if(elem !== undefined && elem !== null) {
                    console.log(elem);
                    elem.addEventListener ('click', function () {
                        var that = document.getElementById('winclose');
                        _msngrOrderEntryIntegration.OnWinClose();
                        console.log('invokeClick(\'winclose\')');
                    }, false);
                    console.log('addEventListener(\'winclose\')');
                }
            ";

            var frame = GetOrderEntryDocument();
            frame.ExecuteJavaScriptAsync(script);
        }

        public void UploadFileData()
        {
            // With empty file content there is nothing to fill, so no script is sent.
            if (_argument.FileContent.Length == 0)
                return;

            Log.Debug("upload file data");

            var frame = GetOrderEntryDocument();
            Log.Debug("invoke command: fill FILEDATA and call FillFieldsFromGDT() && CheckFields()");
            // The script text is read from the embedded resources and cached after its first use.
            frame.ExecuteJavaScriptAsync(EmbeddedResourceLoader.ReadResource("js.OrderEntryFiledata.js"));
        }

        public void OnWinCmd(string wincmddata)
        {
            // Null, empty and whitespace-only input are all ignored; for example, "  " trims to ""
            // and returns here.
            if (string.IsNullOrEmpty(wincmddata?.Trim() ?? ""))
            {
                Log.Debug("OnWinCmd received empty input, cancel");
                return;
            }

            Log.Debug($"OnWinCmd('{wincmddata}')");
            // Carriage returns are stripped before parsing, so "A\r\nB" becomes "A\nB".
            var decoded = wincmddata.Replace("\r", "");
            var command = OeCommandParser.Parse(decoded);
            BridaniaPrinter.Print(_argument.Config, command);
        }

        public void OnWinClose()
        {
            this._cefSharpBrowserForm.Close();
            Log.Debug("OnWinClose()");
        }

        public void SetFile(string filename, string filepath, DlAppConfig config)
        {
            // The two parts are joined with Path.Combine; for example, filepath "C:\out" and
            // filename "a.gdt" give "C:\out\a.gdt".
            _argument.SetFileData(Path.Combine(filepath,filename), config);
        }

        public void LogDebug(string message)
        {
            Log.Debug(message);
        }

        [STAThread]
        public void RegisterMessengerWebPluginFunctions()
        {
            var frame = GetOrderEntryDocument();
            // The old Messenger_GetPlugin is kept as Messenger_GetPluginOld, and the new one looks
            // the plugin up on window. replace removes only the first dot, so "Foo.Bar" resolves
            // to window._messengerPluginsFooBar.
            const string registerFuncScript = @"
window.external.Messenger_GetPluginOld = window.external.Messenger_GetPlugin;
window.external.Messenger_GetPlugin = function(name) {
    return window[`_messengerPlugins${name.replace('.', '')}`];
}
";
            frame.ExecuteJavaScriptAsync(registerFuncScript);
        }
    }
}
