/*
 * Puts a static switch in front of the Windows event log. CheckAndCreateEventSource stores the
 * enabled flag and, when enabled, registers the source if it is missing. WriteEntry writes only
 * while the flag is set, and both methods swallow event log exceptions so callers go on.
 */
using System.Diagnostics;

namespace ValteTra.Core.Logging
{
    public static class EventLogData
    {
        private const string Source = "ValteTra";
        private const string LogClass = "ValteTra";
        /// <summary>
        /// Shared by all callers and false until CheckAndCreateEventSource sets it.
        /// </summary>
        private static bool _isEnabled;

        public static void CheckAndCreateEventSource(bool configEventLogEnabled = false)
        {
            _isEnabled = configEventLogEnabled;

            if (!_isEnabled)
            {
                return;
            }

            try
            {
                // Registering a new source usually needs administrator rights; if it fails here,
                // the source stays missing and later writes fail without notice.
                if (!EventLog.SourceExists(Source))
                {
                    EventLog.CreateEventSource(Source, LogClass);
                    EventLog.WriteEntry(Source, $"EventLog for {Source} created...");
                }
            }
            catch (System.Exception)
            {
                //ignore exceptions on eventlog writing...
            }

        }

        public static void WriteEntry(string message, EventLogEntryType eventType)
        {
            if (!_isEnabled)
            {
                return;
            }

            try
            {
                EventLog.WriteEntry(Source, message, eventType);
            }
            catch (System.Exception)
            {
                //ignore exceptions on eventlog writing...
            }
        }
    }
}
