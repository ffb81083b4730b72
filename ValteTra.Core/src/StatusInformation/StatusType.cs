namespace ValteTra.Core.StatusInformation
{
    public enum StatusType
    {
        /// <summary>
        /// InboundLastCall is member zero, so an unset status reads as InboundLastCall.
        /// </summary>
        InboundLastCall,

        OutboundLastCall,
        UpdateLastCall,

        /// <summary>
        /// This status represents whether the background operation is currently processing downloads / upload files
        /// </summary>
        HandleBackgroundWork
    }
}
