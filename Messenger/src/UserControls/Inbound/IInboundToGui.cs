/*
 * Contract for a control that holds an inbound id and shows a given inbound item.
 */
using ValteTra.Core.Processing;

namespace Messenger.UserControls.Inbound
{
    interface IInboundToGui
    {
        int InboundId { get; set; }

        void InboundToGui(BaseInOutboundItem inbound);
    }
}
