/*
 * Supplies the label printing library with a logger that discards everything: WantOutput returns
 * false for every level and category, and each write method is empty.
 */
using System.Diagnostics;
using combit.ListLabel22;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Util.TypeConverters;

namespace ValteTra.Core.Printer
{
    public class LilstLabelLog4NetAdapter : LoggerBase
    {
        public override void Debug(LogCategory category, string message, params object[] args)
        {
        }

        public override void Error(LogCategory category, string message, params object[] args)
        {
        }

        public override void Info(LogCategory category, string message, params object[] args)
        {
        }

        public override bool WantOutput(LogLevels level, LogCategory category)
        {
            return false;
        }

        public override void Warn(LogCategory category, string message, params object[] args)
        {
        }
    }
}
