namespace ValteTra.Core.MessageProcessor
{
    /// <summary>
    ///     Flag to identify a MsgProc as import / export
    /// </summary>
    public enum MessageProcessorType
    {
        /// <summary>
        /// Import is member zero, so an unset flag reads as Import.
        /// </summary>
        Import,
        Export
    }
}
