/*
 * Runs one import way on an inbound item, returning success, and names that way.
 */
namespace ValteTra.Core.MessageProcessor.Import
{
    public interface IImport
    {
        bool Execute(ValteTra.Core.FileTypes.DlAppConfig configuration, Processing.BaseInOutboundItem inboundItem, string tmpPath);

        string GetMessageProcessorImportWay();
    }
}
