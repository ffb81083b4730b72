namespace ValteTra.Core.MessageProcessor
{
    /// <summary>
    /// Tells an export whether it runs from the temporary export queue, and which queue file it came from
    /// (deleted after a successful export).
    /// </summary>
    public class TmpExportQueArgument
    {
        public bool ExecuteTmpExportQue { get; set; }
        public string TmpExportQueFileName { get; set; } = "";
    }
}
