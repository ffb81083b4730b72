/*
 * Hosts a Chromium browser inside a form with a top search bar and a bottom status bar, built from
 * settings the caller passes to Setup. The static constructor hooks an assembly resolver and then
 * initializes CEF once per process, before any browser exists. Setup creates the browser and its
 * handlers, exposes the argument, the order entry integration and the loaded scripting plugins to
 * page JavaScript, and puts the browser in the form. After each frame load, and again after
 * SetFile, the order entry integration uploads file data and re-registers its page handlers.
 * SetFile and the search button depend on Setup having run first.
 */
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using ValteTra.Core;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Browser;
using ValteTra.Core.Plugins;
using log4net;
using Messenger.Api.Interfaces;
using Messenger.Api.Interfaces.Javascript;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CefSharp.Event;

namespace Fenronix.Desktop
{
    public partial class CefSharpBrowserForm : XtraForm, IMessengerBrowser
    {
        /// <summary>
        /// Logger named after this class; used for plugin setup and frame load tracing.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <inheritdoc cref="CefSharp.BrowserSubprocess" />
        private const string CefSharpBrowserSubProcessExe = "CefSharp.BrowserSubprocess.exe";

        /// <summary>
        /// The directory used to save downloaded files
        /// </summary>
        internal static readonly string DownloadPath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);

        /// <summary>
        /// Stores the initialization state of cef
        /// </summary>
        private static bool _isCefInitialized;

        /// <summary>
        /// Runs once, before the first use of the type, so CEF is ready before any instance calls
        /// Setup.
        /// </summary>
        static CefSharpBrowserForm()
        {
            // Must be attached before InitializeCef runs, because the CefSharp assemblies sit in
            // an architecture subfolder that the default probing does not search.
            AppDomain.CurrentDomain.AssemblyResolve += Resolver;
            // InitializeCef is marked NoInlining, so the CefSharp types it uses are loaded only
            // when it runs, which is after the resolver above is in place.
            InitializeCef();
        }
        /// <summary>
        /// Resolves assemblies that don't reside in the current working directory, namely referenced in the CEF binaries.
        /// </summary>
        /// <param name="sender">unused parameter</param>
        /// <param name="args">Event args containing the assembly name</param>
        /// <returns></returns>
        private static Assembly Resolver(object sender, ResolveEventArgs args)
        {
            // For example "CefSharp.Core, Version=…, Culture=neutral" in a 64-bit process maps to
            // ApplicationBase\x64\CefSharp.Core.dll.
            var name = args.Name;

            // Returning null hands every other assembly back to the normal load failure or to
            // other resolvers.
            if (!name.StartsWith("CefSharp")) return null;
            // Keeps only the simple name before the first comma and adds the .dll extension.
            var assemblyName = args.Name.Split(new[] { ',' }, 2)[0] + ".dll";
            var archSpecificPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, Environment.Is64BitProcess ? "x64" : "x86",
                assemblyName);

            // Null when the file is missing, so the runtime reports the load failure as usual.
            return File.Exists(archSpecificPath)
                ? Assembly.LoadFile(archSpecificPath)
                : null;
        }

        /// <summary>
        /// Used only when the browser finishes initializing: if true, the DlAppConfig lookup is
        /// skipped and UseStandaloneDebug alone decides whether dev tools open.
        /// </summary>
        public bool UseStandalone { get; set; }

        /// <summary>
        /// Opens dev tools on browser initialization, but only while UseStandalone is true.
        /// </summary>
        public bool UseStandaloneDebug { get; set; }

        /// <summary>
        /// Event handler for when a new download just started
        /// </summary>
        public event EventHandler<MessengerBrowserFile> OnBeforeDownloadFired = (e, i) => { };

        /// <summary>
        /// Event handler for when a existing download changed
        /// </summary>
        public event EventHandler<MessengerBrowserFile> OnDownloadUpdatedFired = (e, i) => { };

        /// <summary>
        /// The browser used for displaying
        /// </summary>
        private ChromiumWebBrowser _browser;

        /// <summary>
        /// Contains the javascript objects with the name of them.
        /// </summary>
        private IDictionary<string, IObjectForScripting> _plugins = new Dictionary<string, IObjectForScripting>();

        /// <summary>
        /// Created in Setup; SetFile and every frame load call into it, so both fail until Setup
        /// has run.
        /// </summary>
        private OrderEntryIntegration _orderEntryIntegration;

        /// <summary>
        /// Last text searched for, so a repeated search moves to the next match rather than
        /// starting over.
        /// </summary>
        private string _searchText = string.Empty;

        /// <summary>
        /// Builds the designer controls; the browser is added later, by Setup.
        /// </summary>
        public CefSharpBrowserForm()
        {
            InitializeComponent();
            Text = "Order Entry";

            var assembly = Assembly.GetExecutingAssembly();
            // Single throws unless exactly one embedded resource name ends with "messenger.ico".
            var resourceFilename = assembly.GetManifestResourceNames().Single(str => str.EndsWith("messenger.ico"));

            using (var stream = assembly.GetManifestResourceStream(resourceFilename))
            {
                if (stream != null)
                {
                    // The icon is read from the stream while it is still open, inside the using
                    // block.
                    Icon = new System.Drawing.Icon(stream);
                }
            }
        }

        /// <summary>
        ///     Ensures that Cef is only initialized once and further calls are no-ops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        internal static void InitializeCef()
        {
            // The subprocess path uses the same x64/x86 subfolder scheme as Resolver.
            var settings = new CefSettings()
            {
                BrowserSubprocessPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, Environment.Is64BitProcess ? "x64" : "x86",
                    CefSharpBrowserSubProcessExe)
            };

            // Later calls return here, because Cef.Initialize may run only once per process.
            if (_isCefInitialized)
                return;

            // Must come before Cef.Initialize to take effect.
            Cef.EnableHighDPISupport();
            // CefSharp needs WCF for objects registered with isAsync set to false, which is how
            // Setup registers most of its objects.
            CefSharpSettings.WcfEnabled = true;
            Cef.Initialize(settings);
            _isCefInitialized = true;
        }

        public Control BrowserControl => _browser;

        public MessengerBrowserArgument Argument { get; set; }

        /// <summary>
        /// Reports the Chromium, CEF and CefSharp versions plus the process bitness, such as "…,
        /// Environment: x64".
        /// </summary>
        public string Engine => $"Chromium: {CefSharp.Cef.ChromiumVersion}, CEF: {CefSharp.Cef.CefVersion}, CefSharp: {CefSharp.Cef.CefSharpVersion}, Environment: {(Environment.Is64BitProcess ? "x64" : "x86")}";

        public void SetFile(string filename, string filepath, DlAppConfig config)
        {
            // Hands the file to the integration, then simulates a main-frame load with status 200
            // so the upload and handler registration run again at once.
            _orderEntryIntegration.SetFile(filename, filepath, config);
            _browser_FrameLoadEnd(null, new FrameLoadEndEventArgs(_browser.GetBrowser(), _browser.GetMainFrame(), 200));
        }

        public void ShowNavigationBar()
        {
            // do nothing
        }

        public void SaveLastWindowSize()
        {
        }

        public void SetLastWindowSize()
        {
        }

        /// <summary>
        /// Toggles the visibility of the search bar
        /// </summary>
        public void ToggleSearchBar()
        {
            // Bars may be toggled from other threads, so the change is marshalled to the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { bar1.Visible = !bar1.Visible; }));
            }
            else
            {
                bar1.Visible = !bar1.Visible;
            }
        }

        /// <summary>
        /// Set the browser arguments and initializes the browser interface.
        /// </summary>
        /// <param name="argument">Arguments of the current session to start the new browser</param>
        [STAThread]
        public void Setup(MessengerBrowserArgument argument)
        {
            // The browser starts navigating to this URI as soon as it is created, so all handlers
            // and bindings below are set before the form shows it.
            string uriToNavigate = argument.UriToNavigate.ToString();

            // create browser and bind it to the windows form component extension
            _browser = new ChromiumWebBrowser(uriToNavigate)
            {
                Dock = DockStyle.Fill
            };

            // this is needed for winforn binding to legacy.boundAsync -> module2BROWSER has to bound objects
            _browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

            // handling shortcut key inputs
            _browser.KeyboardHandler = new KeyboardHandler(this);

            // used to restrict the access to some URL's -> callable web services
            _browser.RequestHandler = new FenronixClientRequestHandler(argument.Config);

            // Gets the form, the browser and the argument; it is also exposed to page script just
            // below.
            _orderEntryIntegration = new OrderEntryIntegration(this, _browser, argument);

            // Used for every object registered with a name converter that keeps method names
            // unchanged.
            var bindingOptions = new BindingOptions()
            {
                // avoids CamelCasing (javascript is very sensitive on metod names)
                Binder = new FenronixDefaultBinder(new FenronixNoCamelCaseJavascriptNameConverter())
            };

            // old versions of CefSharp using only this
            CefSharp.BindingOptions.DefaultBinder.Binder =
                new FenronixDefaultBinder(new FenronixNoCamelCaseJavascriptNameConverter());

            // Applies the same unchanged naming to names resolved through the repository itself.
            _browser.JavascriptObjectRepository.NameConverter = new FenronixNoCamelCaseJavascriptNameConverter();

            // Registered synchronously (isAsync false), so page script can read its members
            // directly.
            _browser.JavascriptObjectRepository.Register("_msngrBrowserArgument", argument, false, bindingOptions);
            _browser.JavascriptObjectRepository.Register("_msngrOrderEntryIntegration", _orderEntryIntegration, false, bindingOptions);

            // A plugin failure is only logged; Setup goes on with whatever _plugins holds, which
            // starts as an empty dictionary.
            try
            {
                Log.Debug("begin initialize plugins of type 'IObjectForScripting'");
                // Maps each plugin name to its scripting object; the keys also become the
                // JavaScript names below.
                _plugins = ApiPluginManager.LoadPlugins<IObjectForScripting>();

                // reset all actions (plugins can have toolbar)
                bar1.Visible = false;

                // Batches the bar changes the plugins make, so they are applied together at
                // EndUpdate.
                barManager1.BeginUpdate();
                // Gives plugins the command bar and status bar to add their own items to.
                var barManager = new PluginMenuBarManager(bar1, bar3, false);

                foreach (var plugin in _plugins.Values)
                {
                    // Each plugin may add toolbar or status items during this call.
                    plugin.Initialize(barManager);
                }
                barManager1.EndUpdate();
                Log.Debug("end initialize plugins of type 'IObjectForScripting'");
            }
            catch (Exception ex)
            {
                Log.Error("Failed to initialize plugins:\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }

            // now add all module plugins
            _browser.JavascriptObjectRepository.Register("external", new JsWindowExternalObject(_plugins), false, bindingOptions);
            // Registered apart from the plugins, so it exists even when plugin loading fails.
            _browser.JavascriptObjectRepository.Register("interop", new JsWindowInteropObject(), false, bindingOptions);

            // for <script src="_mesenger-plugins-{Name}.js"></script> access to plugin classes in html
            foreach (var pluginName in _plugins.Keys)
            {
                // For a short name "X" the object becomes "_messengerPluginsX", matching the
                // script file naming in the comment above.
                var shortname = ApiPluginManager.NormalizePluginName(pluginName);
                // The same plugin instance is reachable both through "external" and under its own
                // name.
                _browser.JavascriptObjectRepository.Register("_messengerPlugins" + shortname, _plugins[pluginName], false, bindingOptions);
            }
            // The only async registration; it uses the shared default binder whose Binder was
            // replaced above.
            _browser.JavascriptObjectRepository.Register("boundAsync", new JsWindowExternalObject(_plugins), true, CefSharp.BindingOptions.DefaultBinder);

            // CefSharp raises this when page script asks for an object by name, letting
            // "boundAsync" be registered on demand.
            _browser.JavascriptObjectRepository.ResolveObject +=
                delegate (object sender, JavascriptBindingEventArgs args)
                {
                    var javascriptObjectRepository = args.ObjectRepository;
                    // Only "boundAsync" is served here; other requested names are left unresolved.
                    if (args.ObjectName == "boundAsync")
                    {
                        var defaultBindingOptions = new BindingOptions();
                        javascriptObjectRepository.Register("boundAsync", new JsWindowExternalObject(_plugins), true, defaultBindingOptions);
                    }
                };

            // Each finished frame load reruns the integration steps in _browser_FrameLoadEnd.
            _browser.FrameLoadEnd += _browser_FrameLoadEnd;
            var messageHandler = new RenderProcessMessageHandler();
            _browser.RenderProcessMessageHandler = messageHandler;

            // Dev tools open only in a debug setup: standalone with UseStandaloneDebug, or
            // otherwise the workstation config with ANFO_DEBUG set.
            _browser.IsBrowserInitializedChanged += (sender, args) =>
            {
                if (UseStandalone)
                {
                    if (!UseStandaloneDebug)
                        return;
                }
                else
                {
                    // A missing config counts as ANFO_DEBUG false, so dev tools stay closed.
                    var config = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
                    if (!(config?.ANFO_DEBUG ?? false))
                        return;
                }

                _browser.ShowDevTools();
            };

            var downloadHandler = new DownloadHandler();

            // Each CefSharp download event is converted into a MessengerBrowserFile and passed on
            // to this form's subscribers.
            downloadHandler.OnBeforeDownloadFired += (sender, e) => OnBeforeDownloadFired?.Invoke(sender, e.ToMessengerBrowserFile());
            downloadHandler.OnDownloadUpdatedFired += (sender, e) => OnDownloadUpdatedFired?.Invoke(sender, e.ToMessengerBrowserFile());

            _browser.DownloadHandler = downloadHandler;

            // Removes every designer control, the four bar dock controls included, so the browser
            // fills the client area alone.
            this.Controls.Clear();
            // add update the browser control
            Controls.Add(_browser);
        }

        private void OnContextCreatedHandler(object sender, RenderProcessOnContextCreatedEventArgs e)
        {
            // Treats a new JavaScript context like a successful main load with status 200.
            _browser_FrameLoadEnd(sender, new FrameLoadEndEventArgs(e.Browser, e.Frame, 200));
        }

        /// <summary>
        /// Runs for every frame, not only the main one, so the integration steps may run several
        /// times per page.
        /// </summary>
        private void _browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            // Logs an empty string when no URL is known.
            Log.Debug(e?.Url ?? "");

            _orderEntryIntegration.UploadFileData();
            _orderEntryIntegration.RegisterWinCmdHandler();
            _orderEntryIntegration.RegisterWinCloseHandler();
            _orderEntryIntegration.RegisterMessengerWebPluginFunctions();

            // The document listener is added only once per page, from the main frame.
            if (e?.Frame?.IsMain == true)
                _browser.ExecuteScriptAsync("document.addEventListener('onclick', function(e) { window.external.onClick(e.toString()); }, false)");
        }

        /// <summary>
        /// First search for a text starts a new find; pressing again with the same text moves to
        /// the next match.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A null edit value counts as an empty search.
            string text = barEditItem1.EditValue?.ToString() ?? "";
            if (text.Length <= 0)
            {
                _searchText = string.Empty;
                // Empty text clears the stored text and the current selection.
                _browser.StopFinding(true);
            }
            else
            {
                if (text != _searchText)
                {
                    // findNext false starts a fresh search, e.g. "abc" after "ab" begins again
                    // from the first match.
                    _browser.Find(text, true, false, false);
                    _searchText = text;
                }
                else
                {
                    // findNext true steps forward from the current match.
                    _browser.Find(text, true, false, true);
                }
            }
        }

        /// <summary>
        /// Explicit interface members forward to the Form versions so callers see the normal form
        /// behaviour.
        /// </summary>
        void IMessengerBrowser.Show()
        {
            base.Show();
        }

        DialogResult IMessengerBrowser.ShowDialog()
        {
            return base.ShowDialog();
        }

        FormWindowState IMessengerBrowser.WindowState
        {
            get { return base.WindowState; }
            set { base.WindowState = value; }
        }

        bool IMessengerBrowser.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
    }
}
