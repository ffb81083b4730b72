/*
 * Plain data holder for one barcode result: quality score, data, type and engine.
 */
namespace ValteTra.Core.MessageProcessor.Export
{
    public class BarcodeJsonObject
    {
        public double Quality { get; set; }
        public string Data { get; set; }
        public string Type { get; set; }
        public string Engine { get; set; }
    }
}
