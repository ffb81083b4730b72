/*
 * Holds one decoded PDF417 symbol's raw data bytes, character set, GLI numbers, grid size and
 * error-correction figures; the setters are internal, so only this assembly fills them in.
 */
namespace ValteTra.Core.Imaging.Barcode.Pdf417
{
    public class BarcodeInfo
    {
        public byte[] BarcodeData { get; internal set; }
        public string CharacterSet { get; internal set; }
        public int GliCharacterSetNo { get; internal set; }
        public int GliGeneralPurpose { get; internal set; }
        public int GliUserDefined { get; internal set; }
        public int DataColumns { get; internal set; }
        public int DataRows { get; internal set; }
        public int ErrorCorrectionLength { get; internal set; }
        public int ErrorCorrectionCount { get; internal set; }
    }
}
