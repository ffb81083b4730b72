/*
 * Defines the string identifiers for message types, plus option-key names for the HL7-to-PDF and
 * barcode-split types. Being const, their values are compiled into every assembly that references
 * them.
 */
namespace ValteTra.Core.Constants
{
    public class MessageType
    {
        public const string Pdf = "PDF";
        public const string File = "File";
        public const string Dlwebserver = "DL-Webserver";
        public const string DlwebserverMobile = "DL-Webserver-Mobile";
        public const string Job = "JOB";
        public const string Hl7ToPdf = "HL7-To-PDF";
        public const string BarcodeFilename = "Barcode-Filename";
        public const string BarcodeJson = "Barcode-JSON";
        public const string BarcodeSplit = "Barcode-Split";
        public const string Ldtmerge = "LDT-Merge";
    }

    public class MessageTypeHL7ToPdfOption
    {
        public const string ExtractAllDocuments = "ExtractAllDocuments";
    }

    public class MessageTypeBarcodeSplitOption
    {
        public const string BarcodePattern = "BarcodePattern";
    }

    
}
