using System;
using System.Reflection;
using log4net;
using log4net.Core;

namespace ValteTra.Core.Logging
{
    /// <summary>
    /// Extensions for <see cref="ILog">ILog interface</see>
    /// </summary>
    /// <see cref="http://logging.apache.org/log4net/release/sdk/log4net.ILog.html">ILog interface</see>
    public static class LogExtensions
    {
        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Info">Info</see> and the specified <paramref name="message"/> and <paramref name="exception"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="module">context property LogModule</param>
        public static void Info(this ILog log, object message, Exception exception, LogModule module = LogModule.Global)
        {
            // Returns before touching context properties or building an event when the level is
            // off.
            if (!log.Logger.IsEnabledFor(Level.Info))
            {
                return;
            }

            // GlobalContext is process-wide, so the value stays until the next write and applies
            // to later log calls on any thread. It is stored under "module", a different key from
            // the "LogModule" key set by Log4NetExtensions.
            GlobalContext.Properties["module"] = module;

            // The declaring type marks the stack boundary, so location information in the output
            // names the caller of this method rather than this class.
            log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Info, message, exception);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Trace">Trace</see> and the specified <paramref name="message"/> and <paramref name="exception"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public static void Trace(this ILog log, object message, Exception exception)
        {
            // Same pattern as Info, but without a module context property.
            if (!log.Logger.IsEnabledFor(Level.Trace))
            {
                return;
            }

            log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, message, exception);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Trace">Trace</see> and the specified message <paramref name="message"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        public static void Trace(this ILog log, object message)
        {
            // A null exception logs the message alone.
            log.Trace(message, null);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Verbose">Verbose</see> and the specified <paramref name="message"/> and <paramref name="exception"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public static void Verbose(this ILog log, object message, Exception exception)
        {
            // Skips event creation when Verbose is disabled.
            if (!log.Logger.IsEnabledFor(Level.Verbose))
            {
                return;
            }

            log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Verbose, message, exception);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Verbose">Verbose</see> and the specified message <paramref name="message"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        public static void Verbose(this ILog log, object message)
        {
            log.Verbose(message, null);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Notice">Notice</see> and the specified <paramref name="message"/> and <paramref name="exception"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public static void Notice(this ILog log, object message, Exception exception)
        {
            // Skips event creation when Notice is disabled.
            if (!log.Logger.IsEnabledFor(Level.Notice))
            {
                return;
            }

            log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Notice, message, exception);
        }

        /// <summary>
        /// This method generates a log entry with log level <see cref="Level.Notice">Notice</see> and the specified message <paramref name="message"/>.
        /// </summary>
        /// <param name="log">Instance of <see cref="ILog">ILog interface</see>.</param>
        /// <param name="message">The message object to log.</param>
        public static void Notice(this ILog log, object message)
        {
            log.Notice(message, null);
        }
    }
}
