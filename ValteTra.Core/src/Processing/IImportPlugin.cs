/*
 * Plugin that processes one inbound item, logging through the given logger, and names its way
 * type.
 */
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Processing
{
    public interface IImportPlugin
    {
        bool Execute(BaseInOutboundItem inboundItem, Logging.IMessengerLog logger);
        
        string WayType { get; }
    }
}
