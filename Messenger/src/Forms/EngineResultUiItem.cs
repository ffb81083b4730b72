/*
 * Pairs a barcode scan engine with its toggle button and a list copy of all scan results. The
 * button is labelled with the number of barcodes that engine found and is enabled and checked only
 * when that number is above zero.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using ValteTra.Core.Imaging.Barcode;

namespace Messenger.Forms
{
    internal class EngineResultUiItem
    {
        public EngineResultUiItem(BarcodeScanEngine engine, CheckButton button, IEnumerable<BarcodeScanResult> unfilteredScanResults)
        {
            ScanEngine = engine;
            ScanResults = unfilteredScanResults.ToList();

            // Example: two results holding 2 and 1 barcodes of this engine plus one with null
            // Barcodes give 3.
            int? barcodeCount = ScanResults?.Sum(p => p.Barcodes?.Count(q => q.Engine == ScanEngine) ?? 0);

            CheckButton = button;
            CheckButton.Text = $"{engine} engine ({barcodeCount})";
            CheckButton.Enabled = barcodeCount > 0;
            CheckButton.Checked = barcodeCount > 0;
        }

        public CheckButton CheckButton { get; set; }

        public string EngineName => ScanEngine.ToString();

        public BarcodeScanEngine ScanEngine { get; }

        public List<BarcodeScanResult> ScanResults { get; }
    }
}
