using System.IO;
using System.Linq;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Common.Cron;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// A new installation gets the default job that runs the message handling every minute. An
    /// installation with an old crontab file gets its jobs from UpdateCrontab2SqlLite instead.
    /// </summary>
    public class UpdateCreateCrontab : AUpdateScript
    {
        public override string GetScriptDescription()
        {
            return "Zeitplan anlegen";
        }

        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("create default crontab job (* * * * * triggerMessageHandling)");
            DlCronTab.AddCronJob(new DlCronJob("*", "*", "*", "*", "*", "triggerMessageHandling"));
            return true;
        }

        public override bool UpdateConditions()
        {
            return !File.Exists(UpdateCrontab2SqlLite.CrontabFile) && !TableCrontab.SelectAll().Any();
        }
    }
}
