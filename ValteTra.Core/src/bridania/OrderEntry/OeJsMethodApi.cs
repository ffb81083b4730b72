using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using ValteTra.Core.bridania.OrderEntry.Command;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Imaging.Barcode;
using ValteTra.Core.Logging;
using ValteTra.Core.Scanning;
using Messenger.Api.Interfaces.Javascript;
using Newtonsoft.Json;

namespace ValteTra.Core.bridania.OrderEntry
{
    [AttributeUsage(AttributeTargets.Method)]
    public class JsApiInvokableAttribute : Attribute
    {
        public JsApiInvokableAttribute()
        {
        }
    }

    [ComVisible(true)]
    public class OeJsMethodApi
    {
        #region fields

        private WebBrowser _webBrowser;
        private readonly string _messengerVersion;
        private readonly string _anfoUrl;
        private readonly string _scannerInSettingsName;
        private readonly string _scannerDriverName;
        private readonly Queue<ScanJob> _scanJobs;

        #endregion

        #region c-tors

        private object InvokeScript(string script)
        {
            return _webBrowser?.Document?.InvokeScript("eval", new object[] {script});
        }

        private void InitializeAdditionalScripts()
        {
        }

        [JsApiInvokable]
        public object GetPlugins()
        {
            var plugins = _webBrowser?.Document?.InvokeScript("eval", new object[] {"(function(){ return []; })()"});
            foreach (var pluginKey in Plugins.Keys)
            {
                ((dynamic)plugins)?.push(pluginKey);
            }

            return plugins;
        }

        private Dictionary<string, IObjectForScripting> Plugins { get; set; } =
            new Dictionary<string, IObjectForScripting>();
        
        public OeJsMethodApi(IDictionary<string,IObjectForScripting> plugins,
            WebBrowser browser, 
            string version,
            string privateKeyEmail,
            string hardwareId,
            string scannerInSettingsName,
            string anfoUrl,
            string scannerDriverName)
        {
            _webBrowser = browser;
            
            // add internal plugin for testing
            Plugins.Add("TestPlugin", new TestPlugin());

            // add external plugins
            foreach (var i in plugins)
                Plugins.Add(i.Key, i.Value);

            _anfoUrl = anfoUrl;
            _scannerDriverName = scannerDriverName;
            _scanJobs = new Queue<ScanJob>();
            _scannerInSettingsName = scannerInSettingsName;
            _messengerVersion = version;
        }
        
        public class Arguments
        {
            public IDictionary<string, IObjectForScripting> Plugins { get; set; }
            public WebBrowser Browser { get; set; }
            public string Version { get; set; }
            public string PublicKeyEmail { get; set; }
            public string HardwareId { get; set; }
            public string ScannerInSettingsName { get; set; }
            public string AnfoUrl { get; set; }
            public string ScannerDriverName { get; set; }
        }
        
        public OeJsMethodApi(Arguments arguments) : this(
            arguments.Plugins, 
            arguments.Browser,
            arguments.Version,
            arguments.PublicKeyEmail,
            arguments.HardwareId,
            arguments.ScannerInSettingsName,
            arguments.AnfoUrl,
            arguments.ScannerDriverName)
        {
        }
        #endregion

        [JsApiInvokable]
        public string Messenger_GetRegisteredPlugins()
        {
            return JsonConvert.SerializeObject(Plugins.Keys);
        }

        [JsApiInvokable]
        public object Messenger_GetPlugin(string key)
        {
            return Plugins[key];
        }

        private void ScanBarcodesAndUploadScannedImage(Image img, ScanJob job)
        {
            LogSingleton.Instance.Debug($"JOB {job.Id}: scan barcodes in scanned image", LogModule.Scan, "", "");
            var barcodeListOfImage = BarcodeScanLib.ReadBarcodeData(img, (Vintasoft.Barcode.BarcodeType)309288370200L, 5);

            var converter = new ImageConverter();

            var imageBytes = (byte[])converter.ConvertTo(img, typeof(byte[]));

            OejsScanResult result = new OejsScanResult()
            {
                Barcodes = BarcodeScanResult.GetBarcodes(barcodeListOfImage),
                ImageBase64 = Convert.ToBase64String(imageBytes, Base64FormattingOptions.InsertLineBreaks),
            };

            var orgUri = new Uri(_anfoUrl);
            var newUri = new Uri(orgUri.OriginalString.Replace(
                $"{orgUri.Segments[orgUri.Segments.Length - 1]}{orgUri.Query}",
                "") + job.Url.Replace("dlmp://", ""));
            var uriBuilder = new UriBuilder(newUri);
            var parameters = HttpUtility.ParseQueryString(uriBuilder.Query);
            parameters["Id"] = job.Id.ToString();

            uriBuilder.Query = parameters.ToString();

            using (WebClient client = new WebClient())
            {
                LogSingleton.Instance.Debug($"JOB {job.Id}: upload image to <{uriBuilder}>", LogModule.Scan, "", "");
                client.UploadString(uriBuilder.ToString(), JsonConvert.SerializeObject(result));
            }
        }

        [JsApiInvokable]
        public bool Messenger_IsMessengerAPI()
        {
            return true;
        }

        [JsApiInvokable]
        public void Messenger_Debug(string message)
        {
            Console.WriteLine(message);
        }

        [JsApiInvokable]
        public bool Messenger_PrintBarcode(string base64BarcodeContent)
        {
            var barcode = Encoding.Default.GetString(Convert.FromBase64String(base64BarcodeContent));
            return BridaniaPrinter.Print(DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId),
                new AoeCommand[] { new OeBarcodeCommand(new OeCommandContent(OeCommandType.Barcode, barcode, new string[] { })) });
        }

        [JsApiInvokable]
        public bool Messenger_PrintPDF(string a4OrA5, string base64PostScriptContent)
        {
            return BridaniaPrinter.Print(DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId),
                new AoeCommand[] { new OePostScriptCommand(new OeCommandContent(OeCommandType.Postscript, base64PostScriptContent, new[] { a4OrA5 })) });
        }

        [JsApiInvokable]
        public string Messenger_GetVersion()
        {
            return _messengerVersion;
        }

        [JsApiInvokable]
        public string Messenger_ReadKVKAsJson()
        {
            try
            {
                var card = new global::Fenronix.CardReader.CardReader().ReadCard();
                return JsonConvert.SerializeObject(card);
            }
            catch (Exception e)
            {
                var card = new global::Fenronix.CardReader.Results.Card()
                {
                    HasError = true,
                    ErrorMessage = e.Message
                };

                return JsonConvert.SerializeObject(card);
            }
        }

        [JsApiInvokable]
        public object Messenger_ReadKVKAsObject()
        {
            try
            {
                var card = new global::Fenronix.CardReader.CardReader().ReadCard();
                return card;
            }
            catch (Exception e)
            {
                var card = new global::Fenronix.CardReader.Results.Card()
                {
                    HasError = true,
                    ErrorMessage = e.Message
                };

                return card;
            }
        }

        [JsApiInvokable]
        public string Messenger_Twain_ScanImage(bool withPreview, string uriToUploadTo)
        {
            return JsonConvert.SerializeObject(false);
        }

        [JsApiInvokable]
        public string Messenger_Twain_SelectScanner(string name)
        {
            return JsonConvert.SerializeObject(false);
        }

        [JsApiInvokable]
        public string Messenger_Twain_GetScannerList()
        {
            return JsonConvert.SerializeObject(new List<string>());
        }

        [JsApiInvokable]
        public string Messenger_Twain_ScannerInSettings()
        {
            return JsonConvert.SerializeObject(string.Empty);
        }

        [JsApiInvokable]
        public string Messenger_WIA_ScanImage(string scannerId, string uriToUploadTo)
        {
            ScanJob job = new ScanJob
            {
                Id = Guid.NewGuid(), Url = uriToUploadTo, Success = false
            };

            try
            {
                LogSingleton.Instance.Debug($"JOB {job.Id}: start scanjob on scanner <{scannerId}>", LogModule.Scan, "", "");
                var images = WiaScanner.Scan(scannerId.Replace("#", @"\"));
                foreach (var image in images)
                {
                    ScanBarcodesAndUploadScannedImage(image, job);
                    job.Images++;
                }

                job.Success = true;
            }
            catch (Exception e)
            {
                job.ErrorMessage = e.Message;
                LogSingleton.Instance.Error($"JOB {job.Id}: Error on scanjob\r\n{e.Message}", LogModule.Global, "", "");
            }

            return JsonConvert.SerializeObject(job);
        }

        [JsApiInvokable]
        public string Messenger_WIA_GetScannerList()
        {
            return JsonConvert.SerializeObject(WiaScanner.GetDevicesAsObject());
        }
    }

    public class OejsScanResult
    {
        public IEnumerable<IDlBarcodeInfo> Barcodes { get; set; }
        public string ImageBase64 { get; set; }
    }
}
