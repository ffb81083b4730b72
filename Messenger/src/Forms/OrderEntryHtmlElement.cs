/*
 * Collects string constants in one class, so other code can name them instead of repeating
 * literals. The window and path keys are lower-case, while the file and print keys are upper-case.
 */
namespace Messenger.Forms
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class OrderEntryHtmlElement
    {
        public const string WinClose = "winclose";

        public const string WinCmd = "wincmd";

        public const string WinCmdOut = "wincmd_out";

        public const string GdtPath = "gdtpath";

        public const string Filename = "FILENAME";

        public const string Filedata = "FILEDATA";

        public const string BarcodePrint = "BCPRINT";

        public const string PsPrintA4 = "PSPRINT4";

        public const string PsPrintA5 = "PSPRINT5";
    }
}
