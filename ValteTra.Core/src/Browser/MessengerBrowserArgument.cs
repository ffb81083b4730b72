using System;
using System.IO;
using System.Text;
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Browser
{
    /// <summary>
    /// The arguments of one order-entry session: the page to open, the configuration and the order file
    /// handed to the page. The page script reads the file data and the printer names from it.
    /// </summary>
    public class MessengerBrowserArgument
    {
        public Uri UriToNavigate { get; set; }

        public DlAppConfig Config { get; set; }

        public string FileName { get; set; } = "";

        public string FileContent { get; set; } = "";

        /// <summary>
        /// Reads the order file (e.g. a GDT file) as text for the page.
        /// </summary>
        public void SetFileData(string fullPath, DlAppConfig cfg)
        {
            Config = cfg ?? Config;
            FileName = Path.GetFileName(fullPath);
            FileContent = File.ReadAllText(fullPath, Encoding.Default);
        }

        public string BarcodePrinter()
        {
            return Config?.ANFO_PRINTER_BARCODE ?? "";
        }

        public string BegleitschreibenPA4rinter()
        {
            return Config?.ANFO_PRINTER_BEGLEITSCHREIBEN ?? "";
        }

        public string BegleitschreibenPA5rinter()
        {
            return Config?.ANFO_PRINTER_BEGLEITSCHREIBEN_A5 ?? "";
        }
    }
}
