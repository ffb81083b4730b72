/*
 * Plain data record for one log entry: id, timestamp, text, module and type.
 */
using System;

namespace ValteTra.Core.Logging
{
    public class LogItem
    {
        public int LogId { get; set; }
        public DateTime Date { get; set; }
        public string Text { get; set; }
        public string Modul { get; set; }
        public string Type { get; set; }
    }
}
