/*
 * IMessengerLog that sends every message to EventLogData with the module name in front. Error
 * calls become Error entries, while Info, Debug and Update all become Information entries. The
 * import and export arguments are ignored.
 */
using System;
using System.Diagnostics;

namespace ValteTra.Core.Logging
{
    public class EventLogger : IMessengerLog
    {
        /// <summary>
        /// Sets the static enabled flag in EventLogData, so the last instance constructed decides
        /// for all of them.
        /// </summary>
        public EventLogger(bool configEventLogEnabled)
        {
            EventLogData.CheckAndCreateEventSource(configEventLogEnabled);
        }

        public void Error(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            EventLogData.WriteEntry($"{modul}: {msg}", EventLogEntryType.Error);
        }

        public void Error(Exception exception, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            // The entry holds the exception message followed by its stack trace on a new line.
            EventLogData.WriteEntry($"{modul}: {exception.Message}\r\n{exception.StackTrace}", EventLogEntryType.Error);
        }

        public void Info(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            EventLogData.WriteEntry($"{modul}: {msg}", EventLogEntryType.Information);
        }

        public void Debug(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            EventLogData.WriteEntry($"{modul}: {msg}", EventLogEntryType.Information);
        }

        public void Update(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            EventLogData.WriteEntry($"{modul}: {msg}", EventLogEntryType.Information);
        }

    }
}
