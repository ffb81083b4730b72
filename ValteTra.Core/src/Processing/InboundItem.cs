/*
 * Inbound channel that logs under the MsgProc module tagged with its own Name.
 */
using System;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Logging;
using System.Linq;

namespace ValteTra.Core.Processing
{
    [Serializable]
    public class InboundItem : BaseInOutboundItem
    {
        public void Info(string message)
        {
            LogSingleton.Instance.Info(message, LogModule.MsgProc, Name, "");
        }

        public void Debug(string message)
        {
            LogSingleton.Instance.Debug(message, LogModule.MsgProc, Name, "");
        }

        public void Error(string message)
        {
            LogSingleton.Instance.Error(message, LogModule.MsgProc, Name, "");
        }

        public bool HasOutbound()
        {
            // True when at least one outbound is bound to this inbound's name or to the wildcard
            // name "*".
            return TableOutbound.SelectByInboundName(Name).Any() || TableOutbound.SelectByInboundName("*").Any();
        }
    }
}
