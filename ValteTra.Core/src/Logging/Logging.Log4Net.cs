using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository;

namespace ValteTra.Core.Logging
{
    /// <summary>
    /// Extensions for <see cref="ILog">ILog interface</see>
    /// </summary>
    /// <see cref="http://logging.apache.org/log4net/release/sdk/log4net.ILog.html">ILog interface</see>
    public static class Log4NetExtensions
    {
        /// <summary>
        /// Writes the enum name as a string to both contexts. A logical thread context value
        /// overrides the global value of the same key, so a flow that set its own value sees it.
        /// Threads without their own value fall back to the global value.
        /// </summary>
        internal static void SetModule(LogModule module)
        {
            log4net.GlobalContext.Properties["LogModule"] = $"{module}";
            log4net.LogicalThreadContext.Properties["LogModule"] = $"{module}";
        }

        /// <summary>
        /// A null argument becomes an empty string, so both properties always hold strings.
        /// </summary>
        internal static void SetImportExport(string import, string export)
        {
            log4net.GlobalContext.Properties["import"] = import ?? "";
            log4net.GlobalContext.Properties["export"] = export ?? "";

            log4net.LogicalThreadContext.Properties["import"] = import ?? "";
            log4net.LogicalThreadContext.Properties["export"] = export ?? "";
        }

        /// <summary>
        /// Every public overload calls this before logging. With the default arguments it resets
        /// import and export to empty, so values from an earlier call do not carry over.
        /// </summary>
        internal static void SetContextProperties(LogModule module, string import, string export)
        {
            SetModule(module);
            SetImportExport(import, export);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Notice">Notice</see> and the specified <paramref name="message"/> and <paramref name="module"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Notice(this ILog log, object message, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            // The context must be set before the call, because properties are captured when the
            // event is created.
            SetContextProperties(module, import, export);

            // Resolves to the two-argument Notice in LogExtensions, because C# prefers the
            // candidate that fills no optional parameters. This keeps the method from calling
            // itself.
            log.Notice(message);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Notice">Notice</see> and the specified <paramref name="message" />, <paramref name="exception" /> and <paramref name="module"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Notice(this ILog log, object message, Exception exception, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            // Likewise resolves to the LogExtensions overload that takes an exception.
            log.Notice(message, exception);
        }

        /// <summary>
        /// Logs a message object with the <c>INFO</c> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Info(this ILog log, object message, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            // Instance methods of ILog take precedence over extension methods, so this call goes
            // straight to log4net.
            log.Info(message);
        }

        /// <summary>
        /// Logs a message object with the <c>INFO</c> level including the stack trace of the <see cref="Exception"/> exception passed as a parameter.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Info(this ILog log, object message, Exception exception, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Info(message, exception);
        }

        /// <summary>
        /// Logs a message object with the <c>DEBUG</c> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Debug(this ILog log, object message, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            // Calls the ILog instance method directly, as Info does.
            log.Debug(message);
        }

        /// <summary>
        /// Logs a message object with the <c>DEBUG</c> level including the stack trace of the <see cref="Exception"/> exception passed as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Debug(this ILog log, object message, Exception exception, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Debug(message, exception);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Trace">Trace</see> and the specified message <paramref name="message"/> and <paramref name="module"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Trace(this ILog log, object message, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            // Resolves to LogExtensions.Trace for the same reason as Notice above.
            log.Trace(message);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Trace">Trace</see> and the specified <paramref name="message"/> and <paramref name="exception"/> and <paramref name="module"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Trace(this ILog log, object message, Exception exception, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Trace(message, exception);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Verbose">Verbose</see> and the specified <paramref name="message"/> and <paramref name="module"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Verbose(this ILog log, object message, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            // Resolves to LogExtensions.Verbose for the same reason.
            log.Verbose(message);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Verbose">Verbose</see> and the specified <paramref name="message"/> and <paramref name="exception"/> and <paramref name="module"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Verbose(this ILog log, object message, Exception exception, LogModule module = LogModule.Global, string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Verbose(message, exception);
        }


        /// <summary>
        /// Logs a warning message object with the <c>WARN</c> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Warn(this ILog log, object message, LogModule module = LogModule.Global,
            string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Warn(message);
        }

        /// <summary>
        /// Logs a warning message object with the <c>WARN</c> level including
        /// the stack trace of the <see cref="Exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Warn(this ILog log, object message, Exception exception, LogModule module = LogModule.Global,
            string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Warn(message, exception);
        }

        /// <summary>
        /// Logs a message object with the <c>ERROR</c> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Error(this ILog log, object message, LogModule module = LogModule.Global, string import = "",
            string export = "")
        {
            SetContextProperties(module, import, export);

            // Calls the ILog instance method directly.
            log.Error(message);
        }

        /// <summary>
        /// Logs a message object with the <c>ERROR</c> level including
        /// the stack trace of the <see cref="Exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Error(this ILog log, object message, Exception exception, LogModule module = LogModule.Global,
            string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Error(message, exception);
        }

        /// <summary>
        /// Logs a message object with the <c>FATAL</c> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Fatal(this ILog log, object message, LogModule module = LogModule.Global, string import = "",
            string export = "")
        {
            SetContextProperties(module, import, export);

            log.Fatal(message);
        }

        /// <summary>
        /// Logs a message object with the <c>FATAL</c> level including
        /// the stack trace of the <see cref="Exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="module">context property LogModule</param>
        /// <param name="import">the import name</param>
        /// <param name="export">the export name</param>
        public static void Fatal(this ILog log, object message, Exception exception, LogModule module = LogModule.Global,
            string import = "", string export = "")
        {
            SetContextProperties(module, import, export);

            log.Fatal(message, exception);
        }

    }

    /// <summary>
    /// Deletes old log files from the folder of the first rolling file appender.
    /// </summary>
    public static class LogFileCleanupTask
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Removes the old log files
        /// </summary>
        /// <param name="date">Remove all files older than this date</param>
        public static void CleanUp(DateTime date, int maxFiles = 14)
        {
            /* this implementation is based on the configuration with a rolling file appender
             * src: https://stackoverflow.com/questions/6145985/effective-way-of-removing-old-log-files-using-log4net
             */

            var loggerRepository = log4net.LogManager.GetAllRepositories().FirstOrDefault();
            // Only the first repository is examined. If no repository is configured, this throws
            // instead of returning.
            if (loggerRepository == null)
            {
                throw new NotSupportedException("Log4Net has not been configured yet.");
            }

            // Uses an exact type match, so subclasses of RollingFileAppender are not found.
            // Without such an appender, nothing is deleted.
            var rollingFileAppender = loggerRepository.GetAppenders().FirstOrDefault(x => x.GetType() == typeof(RollingFileAppender)) as RollingFileAppender;
            if (rollingFileAppender == null)
            {
                return;
            }

            // A positive MaxSizeRollBackups in the configuration replaces the maxFiles argument,
            // including the default of 14.
            if (rollingFileAppender.MaxSizeRollBackups > 0)
            {
                maxFiles = rollingFileAppender.MaxSizeRollBackups;
            }

            // The directory and file name come from the appender's File path, and the file name is
            // passed on as logPrefix.
            var logDirectory = Path.GetDirectoryName(rollingFileAppender.File);
            var logPrefix = Path.GetFileName(rollingFileAppender.File);

            CleanUp(logDirectory, logPrefix, date, maxFiles);
        }

        /// <summary>
        /// Removes the old log files
        /// </summary>
        /// <param name="logDirectory">Directory of the log files</param>
        /// <param name="logPrefix">Prefix of the filename (log file names are DATE_PREFIX.log)</param>
        /// <param name="date">Remove all files older than this date</param>
        /// <param name="maxFiles">Keep at least X latest log files.</param>
        public static void CleanUp(string logDirectory, string logPrefix, DateTime date, int maxFiles)
        {
            // A null or empty directory name is an error, while a directory that does not exist on
            // disk is skipped without error.
            if (string.IsNullOrEmpty(logDirectory))
            {
                throw new ArgumentException("logDirectory is missing");
            }

            var directoryInfo = new DirectoryInfo(logDirectory);
            if (!directoryInfo.Exists)
            {
                return;
            }

            // Only top-level *.log files created before date are candidates, and the newest
            // maxFiles of them are kept. Example: with 20 files older than date and maxFiles 14,
            // the 6 oldest are deleted. Newer files are never touched.
            var filesToDelete = directoryInfo.GetFiles("*.log", SearchOption.TopDirectoryOnly)
                .Where(p => p.CreationTime < date)
                .OrderByDescending(info => info.CreationTime)
                .Skip(maxFiles).ToArray();

            if (!filesToDelete.Any())
            {
                return;
            }

            Log.Verbose($"found {filesToDelete.Length} logfiles older then {date}, keep at least {maxFiles}.");

            foreach (var fileToDelete in filesToDelete)
            {
                if (fileToDelete.CreationTime >= date)
                {
                    continue;
                }

                // The name is compared case-insensitively.
                if (fileToDelete.Name.ToLowerInvariant().Equals("update.log"))
                {
                    //this log file is deleted by the updater
                    continue;
                }

                Log.Verbose("delete logfile '" + fileToDelete.Name + "'");
                // An exception from Delete ends the loop, and the remaining files stay in place.
                fileToDelete.Delete();
            }
        }

    }
}
