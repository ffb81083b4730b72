using System;
using System.IO;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Common.Cron;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// Moves the jobs of the old crontab file (data/crontab) into the CRONTAB table.
    /// </summary>
    public class UpdateCrontab2SqlLite : AUpdateScript
    {
        public static readonly string CrontabFile = MDirectories.Data + "\\crontab";

        public override string GetScriptDescription()
        {
            return "Zeitplan in Datenbank importieren";
        }

        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("load crontab file " + CrontabFile);
            var crontab = new DlCronTab();
#pragma warning disable 618 // reading the old file is what this script is for
            crontab.LoadFromFile(CrontabFile);
#pragma warning restore 618

            foreach (var job in crontab.Jobs)
            {
                WriteUpdateLog("insert job '" + job.Command + "' to table CRONTAB");
                TableCrontab.Insert(job);
            }

            // As with the other storage files, the moved file makes UpdateConditions false.
            File.Move(CrontabFile, File.Exists(CrontabFile + "_bak") ? $"{CrontabFile}_bak_{DateTime.Now.Ticks}" : CrontabFile + "_bak");
            return true;
        }

        public override bool UpdateConditions()
        {
            return File.Exists(CrontabFile);
        }
    }
}
