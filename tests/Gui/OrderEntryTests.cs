using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using Fenronix.Desktop;
using Messenger.Forms;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Imaging.Barcode;
using ValteTra.Tests.Core;
using Xunit;
using static ValteTra.Tests.GuiPages.PageDriver;

namespace ValteTra.Tests.Gui
{
    /// <summary>
    /// The order entry from the main window, behind the licence: the hot folder, the page's commands and
    /// downloads. The browser engine's part, which the CefSharp stand-in cannot play, is played through the
    /// form's handlers and bound objects, as the page would call them.
    /// </summary>
    public class OrderEntryTests
    {
        private static readonly string Workstation = ApplicationParameter.Instance.WorkstationId;

        private static CefSharpBrowserForm Browser() => Application.OpenForms.OfType<CefSharpBrowserForm>().FirstOrDefault();

        /// <summary>A database and hot folder as the settings dialog leaves them; gsprint/ and pdfconverter/ installed.</summary>
        private static (string HotFolder, DlAppConfig Config) Setup()
        {
            NewDatabase();
            var hotFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "valtetra-anfo-" + Guid.NewGuid().ToString("N"))).FullName;
            var config = DlAppConfig.Load(Workstation, true);
            config.ANFO_PATH = hotFolder;
            config.ANFO_URL = "http://127.0.0.1:9/oe/orderxp.php";
            config.ANFO_USER = "praxis";
            config.ANFO_PASS = "geheim";
            config.ANFO_PRINTER_BEGLEITSCHREIBEN = "Kyocera";
            config.ANFO_PRINTER_BEGLEITSCHREIBEN_A5 = "Etiketten";
            config.Save(Workstation);
            InstallFolder.AddProgram("gsprint");
            InstallFolder.AddProgram("pdfconverter");
            return (hotFolder, config);
        }

        /// <summary>A one-page PDF with a line of text and, if given, a PDF417 barcode.</summary>
        private static byte[] Pdf(string text, string barcode = null)
        {
            var builder = new PdfDocumentBuilder();
            var page = builder.AddPage(595, 842);
            page.AddText(text, 14, new PdfPoint(60, 760), builder.AddStandard14Font(Standard14Font.Helvetica));
            if (barcode != null)
            {
                var writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.PDF_417, Options = { Width = 400, Height = 160, Margin = 10 } };
                using (var image = writer.Write(barcode))
                using (var png = new MemoryStream())
                {
                    image.Save(png, ImageFormat.Png);
                    page.AddPng(png.ToArray(), new PdfRectangle(60, 500, 460, 660));
                }
            }
            return builder.Build();
        }

        /// <summary>Opens the order entry for a file as a second start's "OE:" request does.</summary>
        private static CefSharpBrowserForm OpenOrderEntry(Main main)
        {
            var order = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gdt");
            File.WriteAllText(order, "8000 6200");
            main.HandleRequest("OE:" + order);
            PumpUntil(() => Browser() != null);
            return Browser();
        }

        [Fact]
        public void HotFolderHandsBarcodesAndPdfTextToTheOrderEntryAndLeavesUploads()
        {
            var (hotFolder, _) = Setup();
            // Barcode reading begins behind its licence registration, as after a registration that succeeded.
            typeof(BarcodeScanLib).GetField("_license", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BarcodeScanLib.LicenseType.Client);

            using (var main = new Main(null))
            {
                main.Show();
                Application.DoEvents();

                // The page's own uploads land in upload/: they are no orders.
                var upload = Path.Combine(Directory.CreateDirectory(Path.Combine(hotFolder, "upload")).FullName, "befund.gdt");
                File.WriteAllText(upload, "8000 6200");
                PumpUntil(() => Browser() != null, 3000);
                Assert.Null(Browser());
                Assert.True(File.Exists(upload));

                File.WriteAllBytes(Path.Combine(hotFolder, "auftrag.pdf"), Pdf("Auftrag", "4711-0815"));
                PumpUntil(() => Browser() != null);
                Assert.EndsWith("|4711-0815", Browser().Argument.FileContent.Trim());
                Assert.False(File.Exists(Path.Combine(hotFolder, "auftrag.pdf")));
                Browser().Close();

                // No barcode, scanning off: the converter's XML of the PDF's words.
                File.WriteAllBytes(Path.Combine(hotFolder, "befund.pdf"), Pdf("Befund Leukozyten"));
                PumpUntil(() => Browser() != null);
                Assert.Contains(">Leukozyten</TOKEN>", Browser().Argument.FileContent);
                Browser().Close();
                main.Close();
            }
        }

        [Fact]
        public void PageCommandsStoreUploadsRunTheUploadCommandAndPrint()
        {
            var (hotFolder, _) = Setup();
            var log = InstallFolder.CaptureLog();
            var content = FileHandlerTests.Latin9.GetBytes("Überweisung");
            var pdf = Convert.ToBase64String(Pdf("Begleitschein"));
            Func<string, string> wincmd = name => $"#begin file {name} praxis\r\n{Convert.ToBase64String(content)}\r\n#end\r\n#begin ps A4\r\n{pdf}\r\n#end\r\n";

            using (var main = new Main(null))
            {
                main.Show();
                var browser = OpenOrderEntry(main);
                var page = Get<OrderEntryIntegration>(browser, "_orderEntryIntegration");

                // No upload command (a fresh configuration): the file is stored and the print still runs.
                page.OnWinCmd(wincmd("erster.txt"));
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(hotFolder, "upload", "praxis", "erster.txt")));
                Assert.Contains("on \"Kyocera\" A4", Assert.Single(InstallFolder.PrintedLines(log)));

                // The upload command gets the stored file's path and can open it.
                var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                browser.Argument.Config.ANFO_FILEUPLOAD_COMMAND = "/bin/cp";
                browser.Argument.Config.ANFO_FILEUPLOAD_COMMAND_ARGUMENTS = "{FILE} " + copy;
                page.OnWinCmd(wincmd("zweiter.txt"));
                Assert.Equal(content, File.ReadAllBytes(copy));
                Assert.Equal(2, InstallFolder.PrintedLines(log).Length);

                // The page's own print call (window.external).
                var bound = Get<Dictionary<string, object>>(Get<ChromiumWebBrowser>(browser, "_browser").JavascriptObjectRepository, "_objects");
                Assert.True(((JsWindowExternalObject)bound["external"]).Messenger_PrintPDF("A5", pdf));
                Assert.Contains("on \"Etiketten\" A5", InstallFolder.PrintedLines(log).Last());
                browser.Close();
                main.Close();
            }
        }

        private class Continuation : IBeforeDownloadCallback
        {
            public string Path;
            public bool IsDisposed { get; private set; }
            public void Continue(string downloadPath, bool showDialog) => Path = downloadPath;
            public void Dispose() => IsDisposed = true;
        }

        [Fact]
        public void EachDownloadShowsItsOwnFileAndProgress()
        {
            Setup();
            using (var main = new Main(null))
            {
                main.Show();
                var web = Get<ChromiumWebBrowser>(OpenOrderEntry(main), "_browser");

                // The engine: each download is announced, written where the handler says, and reported.
                var files = new[] { "befund.pdf", "etikett.txt" }.Select((name, i) =>
                {
                    var item = new DownloadItem { Id = i + 1, SuggestedFileName = name, TotalBytes = 2048 };
                    var callback = new Continuation();
                    web.DownloadHandler.OnBeforeDownload(web, web.GetBrowser(), item, callback);
                    File.WriteAllBytes(callback.Path, new byte[2048]);
                    return callback.Path;
                }).ToList();
                web.DownloadHandler.OnDownloadUpdated(web, web.GetBrowser(), new DownloadItem { Id = 1, FullPath = files[0], ReceivedBytes = 1024, TotalBytes = 2048, PercentComplete = 50, IsInProgress = true }, null);
                web.DownloadHandler.OnDownloadUpdated(web, web.GetBrowser(), new DownloadItem { Id = 2, FullPath = files[1], ReceivedBytes = 2048, TotalBytes = 2048, PercentComplete = 100, IsInProgress = true }, null);

                Func<string, DownloaderDialog> dialog = name => Application.OpenForms.OfType<DownloaderDialog>().FirstOrDefault(d => Get<LabelControl>(d, "labelControlFileName").Text == name);
                PumpUntil(() => dialog("befund.pdf") != null && dialog("etikett.txt") != null);

                var first = dialog("befund.pdf");
                Assert.Equal(FileHandle.FormatFileSize(1024) + " / " + FileHandle.FormatFileSize(2048), Get<LabelControl>(first, "labelControlDownloadedBytes").Text);
                Assert.Equal(50, Convert.ToInt32(Get<ProgressBarControl>(first, "progressBarControlDownload").EditValue));
                Assert.False(Get<SimpleButton>(first, "simpleButtonOpen").Enabled);
                // The engine's last report of a download says complete, no longer in progress.
                web.DownloadHandler.OnDownloadUpdated(web, web.GetBrowser(), new DownloadItem { Id = 1, FullPath = files[0], ReceivedBytes = 2048, TotalBytes = 2048, PercentComplete = 100, IsComplete = true }, null);
                PumpUntil(() => Get<SimpleButton>(first, "simpleButtonOpen").Enabled);
                Assert.Equal(100, Convert.ToInt32(Get<ProgressBarControl>(first, "progressBarControlDownload").EditValue));
                var second = dialog("etikett.txt");
                Assert.Equal(100, Convert.ToInt32(Get<ProgressBarControl>(second, "progressBarControlDownload").EditValue));
                Assert.True(Get<SimpleButton>(second, "simpleButtonSave").Enabled);
                Assert.All(files, f => Assert.True(File.Exists(f)));

                first.Close();
                second.Close();
                Browser().Close();
                main.Close();
            }
        }
    }
}
