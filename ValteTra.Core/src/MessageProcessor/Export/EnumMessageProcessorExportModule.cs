namespace ValteTra.Core.MessageProcessor.Export
{
    public enum EnumMessageProcessorExportModule
    {
        //Note: Ordering is like in DB pP_EmODef
        Http,
        Path,
        Email,
        /// <summary>
        /// Append new modules after Printer so positions keep matching the database order.
        /// </summary>
        Printer
    }
}
