/*
 * Decides which scheduled commands are due at a given moment. DlCronJob holds five schedule fields
 * and a command, and CheckExecution tests one DateTime against all of them. DlCronTab collects
 * jobs, from a tab-separated file or from TableCrontab, into an in-memory list, then returns those
 * that match the current local time. A load method must run first, because GetCommandsToExecute
 * only looks at jobs already collected.
 */
using ValteTra.Core.BusinessLayer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ValteTra.Core.Common.Cron
{
    public class DlCronJob
    {
        public string Minute;
        public string Hour;
        public string Day;
        public string Month;
        public string DayOfWeek;
        public string Command;
        public string Arguments;

        public DlCronJob(string minute, string hour, string day, string month, string dayOfWeek, string command,
            string commandArguments)
        {
            Minute = minute;
            Hour = hour;
            Day = day;
            Month = month;
            DayOfWeek = dayOfWeek;
            Command = command;
            Arguments = commandArguments;
        }

        /// <summary>
        /// Same as the other constructor, except that Arguments is set to the empty string.
        /// </summary>
        public DlCronJob(string minute, string hour, string day, string month, string dayOfWeek, string command)
        {
            Minute = minute;
            Hour = hour;
            Day = day;
            Month = month;
            DayOfWeek = dayOfWeek;
            Command = command;
            Arguments = "";
        }

        public bool CheckExecution(DateTime date)
        {
            // Date parts are turned into unpadded strings here and parsed again in
            // CheckGroupMatching, so "5" matches minute 5 but "05" does not.
            var executeMinute = CheckGroupMatching(Minute, date.Minute + "");
            var executeHour = CheckGroupMatching(Hour, date.Hour + "");
            var executeDay = CheckGroupMatching(Day, date.Day + "");
            var executeMonth = CheckGroupMatching(Month, date.Month + "");

            // Note: this is different than other crontab implementations, but I think we'll just make it work this way.
            var dowRegex = new Regex(@"Mon|Tue|Wed|Thurs|Fri|Sat|Sun|\*");
            // The regex pulls every day token out of the field; the day matches when any token is
            // "*" or is a prefix of the English DayOfWeek name. For example, "Mon Fri" on a Friday
            // gives the tokens Mon and Fri, and "Friday" starts with "Fri".
            var executeDayOfWeek = dowRegex.Matches(DayOfWeek).Cast<Match>().Any(day => day.Value == "*" || date.DayOfWeek.ToString().StartsWith(day.Value));

            return executeMinute && executeHour && executeDay && executeMonth && executeDayOfWeek;
        }

        /// <summary>
        /// Checks the group matching.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="dateValueToCheck">The date value to check.</param>
        private bool CheckGroupMatching(string value, string dateValueToCheck)
        {
            var regex = new Regex(@"(^\*/[0-9]+$)|(^\*$)|(^[0-9]+$)|(^[0-9]+\-[0-9]+/[0-9]+$)");

            var match = regex.Match(value);

            if (!match.Success)
            {
                return false;
            }

            if (match.Groups[1].Success)
            {
                var split = value.Split(new[] {"/"}, StringSplitOptions.RemoveEmptyEntries);
                return int.Parse(dateValueToCheck)%int.Parse(split[1]) == 0;
            }

            if (match.Groups[2].Success)
            {
                return value.Trim() == "*";
            }

            if (match.Groups[3].Success)
            {
                // Compares strings, not numbers, so leading zeros in the field prevent a match.
                return value.Trim() == dateValueToCheck.Trim();
            }

            if (match.Groups[4].Success)
            {
                // Range with step "a-b/n": every n-th value from a up to b.
                var parts = value.Split('-', '/');
                int from = int.Parse(parts[0]), to = int.Parse(parts[1]), step = int.Parse(parts[2]), v = int.Parse(dateValueToCheck);
                // For "10-20/5", the value 15 matches because it lies within 10..20 and (15 - 10)
                // % 5 == 0; the value 12 does not match, and a step of 0 never matches.
                return v >= from && v <= to && step > 0 && (v - from) % step == 0;
            }

            return false;
        }
    }

    public class DlCronTab
    {
        /// <summary>
        /// Jobs collected by both load methods; neither method clears the list, so loading twice
        /// keeps duplicate entries.
        /// </summary>
        private readonly List<DlCronJob> _jobs = new List<DlCronJob>();

        [Obsolete("the crontab has moved from file to database. Please use the \"loadFromDatabase\" Method")]
        public void LoadFromFile(string filename)
        {
            var jobsAsString = File.ReadAllLines(filename);

            foreach (var job in jobsAsString)
            {
                // Comment lines and blank lines are skipped. Every other line must have a
                // tab-separated schedule and command, with an optional third field for arguments,
                // and the schedule must hold at least five space-separated parts, or the indexing
                // throws.
                if (job.Trim().StartsWith("#") || job.Trim().Length <= 0) continue;
                var jobFromSpace = job.Split(new[] {"\t"}, StringSplitOptions.RemoveEmptyEntries);

                var datesFromSpace = jobFromSpace[0].Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);

                _jobs.Add(jobFromSpace.Length == 3
                    ? new DlCronJob(datesFromSpace[0], datesFromSpace[1], datesFromSpace[2], datesFromSpace[3],
                        datesFromSpace[4], jobFromSpace[1], jobFromSpace[2])
                    : new DlCronJob(datesFromSpace[0], datesFromSpace[1], datesFromSpace[2], datesFromSpace[3],
                        datesFromSpace[4], jobFromSpace[1]));
            }
        }

        public void LoadFromDatabase()
        {
            // Appends to the jobs already held, keeping their order.
            foreach (var databaseJob in TableCrontab.SelectAll())
            {
                _jobs.Add(databaseJob);
            }
        }

        public static void AddCronJob(DlCronJob cronjob)
        {
            // Writes only to the database; the in-memory list of this or any other instance stays
            // unchanged until LoadFromDatabase runs again.
            TableCrontab.Insert(cronjob);
        }

        public DlCronJob[] GetCommandsToExecute()
        {
            var matchingList = new List<DlCronJob>();

            foreach (var cronJob in _jobs)
            {
                // Each job is checked against local time as read at that point, not against UTC.
                if (cronJob.CheckExecution(DateTime.Now))
                {
                    matchingList.Add(cronJob);
                }
            }

            return matchingList.ToArray();
        }

        /// <summary>
        /// Returns a copy, so changing the array does not change the held jobs.
        /// </summary>
        public DlCronJob[] Jobs => _jobs.ToArray();
    }
}
