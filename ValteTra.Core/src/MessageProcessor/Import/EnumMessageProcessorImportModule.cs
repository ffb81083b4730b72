namespace ValteTra.Core.MessageProcessor.Import
{
    public enum EnumMessageProcessorImportModule
    {
        //Note: ordering is like in DB pP_EmIDef
        Http,
        Path,
        /// <summary>
        /// Append new modules after Email so positions keep matching the database order.
        /// </summary>
        Email
    }
}
