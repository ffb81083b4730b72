/*
 * Outbound channel that logs under MsgProc, tagging entries with its target (path or server) from
 * InboundComeFrom and with its Id.
 */
using System;
using ValteTra.Core.Logging;

namespace ValteTra.Core.Processing
{
    [Serializable]
    public class OutboundItem : BaseInOutboundItem
    {
        public void Info(string message)
        {
            LogSingleton.Instance.Info(message, LogModule.MsgProc, InboundComeFrom(), Id + "");
        }

        public void Debug(string message)
        {
            LogSingleton.Instance.Debug(message, LogModule.MsgProc, InboundComeFrom(), Id + "");
        }

        public void Error(string message)
        {
            LogSingleton.Instance.Error(message, LogModule.MsgProc, InboundComeFrom(), Id + "");
        }
    }
}
