/*
 * Writes to and reads from the LOG table, each method with its own short-lived SQLite context.
 * WriteLog appends an entry stamped with local time and stores the type and module as their names.
 * The select methods return entries in a date range, and HasErrorToday checks for an Error entry
 * dated today. DeleteOldLogEntries trims the table using the row count and the highest LOGID, each
 * fetched through its own context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Messenger.NetCore.Database;
using System.Threading.Tasks;
using ValteTra.Core.Logging;
using Messenger.NetCore.Database.Entities;
using Messenger.IDatabaselayer;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace ValteTra.Core.BusinessLayer
{
    public static class TableLog
    {
        /// <summary>
        /// Entries store the member name through ToString, not these numbers, so HasErrorToday
        /// matches on the text "Error".
        /// </summary>
        public enum Logtype
        {
            Info = 1,
            Debug = 16,
            Error = 256,
            Update = 4096
        }

        /// <summary>
        /// Keeps roughly the newest holdLastXEntries by id: with highest LOGID 1000, 900 rows and
        /// holdLastXEntries 200, both checks pass and rows with LOGID up to 800 are deleted,
        /// leaving ids 801 to 1000. With only 150 rows nothing is deleted.
        /// </summary>
        public static void DeleteOldLogEntries(long holdLastXEntries)
        {
            var logentries = GetCountLogEntries();
            var lastLogid = GetMaxLogid();
            if ((lastLogid - holdLastXEntries) > 0 && logentries > holdLastXEntries)
            {
                using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
                {
                    var paramlogid = context.GetDbParameter("@Logid", (lastLogid - holdLastXEntries));
                    context.ExecuteNonQuery($"delete from LOG where LOGID<=@Logid", paramlogid);
                    context.SaveChanges();
                }
            }
        }

        private static long GetMaxLogid()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                // The cast to int? makes Max on an empty table yield null instead of throwing,
                // which then becomes 0.
                return context.Logs.Select(item => item).Max(x => (int?)x.Logid) ?? 0;
            }
        }
        
        private static long GetCountLogEntries()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                return context.Logs.Select(item => item).Count();
            }
        }



        public static void WriteLog(Logtype type, LogModule modul, string text, string import = "", string export = "")
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                var log = new Log
                {
                    Date = DateTime.Now,
                    Modul = modul.ToString(),
                    Text = text,
                    Type = type.ToString(),
                    Import = import,
                    Export = export
                };

                context.Add(log);
                context.SaveChanges();
            }
        }

        public static IEnumerable<LogItem> SelectByDate(DateTime dateFrom, DateTime dateTo)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                // Both ends of the range are inclusive; Import and Export are not copied, and the
                // list is built before the context is disposed.
                return context.Logs.Where(item => item.Date >= dateFrom && item.Date <= dateTo)
                    .Select(item => new LogItem
                    {
                        LogId = item.Logid,
                        Date = item.Date,
                        Text = item.Text,
                        Modul = item.Modul,
                        Type = item.Type
                    }).ToList();
            }
        }
        public async static Task<IEnumerable<LogItem>> SelectByDateAsync(DateTime dateFrom, DateTime dateTo)
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                // Awaiting inside the using keeps the context alive until the list is complete.
                return await context.Logs.Where(item => item.Date >= dateFrom && item.Date <= dateTo)
                    .Select(item => new LogItem
                    {
                        LogId = item.Logid,
                        Date = item.Date,
                        Text = item.Text,
                        Modul = item.Modul,
                        Type = item.Type
                    }).ToListAsync();
            }
        }

        public static bool HasErrorToday()
        {
            using (var context = DbFluentModelFactory.Create(DbmsBackendType.SQLite, ""))
            {
                // Today runs from local midnight up to one tick before the next midnight.
                return context.Logs.Where(item => item.Date >= DateTime.Now.Date && item.Date <= DateTime.Now.Date.AddDays(1).AddTicks(-1)
                && item.Type == Logtype.Error.ToString()).Any();
            }
        }
    }
}
