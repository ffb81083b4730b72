/*
 * Stores cron jobs as table rows and rebuilds them as DlCronJob objects. The minute, hour, day,
 * month, day-of-week, command and argument fields are copied one to one in both directions, so
 * what SelectAll returns mirrors what Insert wrote.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Messenger.NetCore.Database;
using Messenger.NetCore.Database.Entities;

#endregion

namespace ValteTra.Core.BusinessLayer
{
    public static class TableCrontab
    {
        #region Methods

        public static void Insert(Common.Cron.DlCronJob cronjob)
        {
            using (var context = DbFluentModelFactory.Create())
            {
                var crontab = new Crontab()
                {
                    Minute = cronjob.Minute,
                    Hour = cronjob.Hour,
                    Day = cronjob.Day,
                    Month = cronjob.Month,
                    Dayofweek = cronjob.DayOfWeek,
                    Command = cronjob.Command,
                    Commandargs = cronjob.Arguments
                };

                context.Add(crontab);
                context.SaveChanges();
            }
        }

        public static IEnumerable<Common.Cron.DlCronJob> SelectAll()
        {
            var result = new List<Common.Cron.DlCronJob>();

            using (var context = DbFluentModelFactory.Create())
            {
                // Any issues one query and the foreach a second; for an empty table the method
                // returns an empty list, not null.
                var crontabs = context.Crontabs.Select(item => item);

                if (!crontabs.Any())
                {
                    return result;
                }

                // The job objects are built while the context is still open, so the returned list
                // stays usable afterwards.
                foreach (var crontab in crontabs)
                {
                    result.Add(new Common.Cron.DlCronJob(crontab.Minute, crontab.Hour, crontab.Day, crontab.Month, crontab.Dayofweek, crontab.Command, crontab.Commandargs));
                }
            }

            return result;
        }
        #endregion
    }
}
