/*
 * Contract for a control that holds an outbound id and item, shows a given BaseInOutboundItem, and
 * takes a sequence of external users.
 */
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using System.Collections.Generic;

namespace Messenger.UserControls.GOutbound
{
    interface IOutboundToGui
    {
        int OutboundId { get; set; }
        BaseInOutboundItem Inbound { get; set; }

        void OutboundToGui(BaseInOutboundItem outbound);
        void SetExternalUsers(IEnumerable<ExternalUsers> users);
    }
}
