/*
 * Process-wide IMessengerLog that writes to one log4net logger named after this class. Calls go
 * through the ILog extension methods, which set the module, import and export context properties
 * before logging. Info, Debug, Error and Update check the level first, so the context properties
 * stay untouched when that level is off. Update writes at Debug level.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace ValteTra.Core.Logging
{
    public class LogSingleton : IMessengerLog
    {
        /// <summary>
        /// Set in a static field initializer, so the declaring type of GetCurrentMethod is
        /// LogSingleton and the logger takes that name.
        /// </summary>
        private static readonly ILog DefaultLogger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static LogSingleton _instance;

        private LogSingleton()
        {

        }

        /// <summary>
        /// Created on first access without locking; every instance shares the static DefaultLogger,
        /// so it makes no difference which instance is used.
        /// </summary>
        public static LogSingleton Instance => _instance ?? (_instance = new LogSingleton());
        
        public void Info(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            if (!DefaultLogger.IsInfoEnabled)
            {
                return;
            }

            DefaultLogger.Info(msg, modul, import, export);
        }
        
        public void Debug(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            if (!DefaultLogger.IsDebugEnabled)
            {
                return;
            }

            DefaultLogger.Debug(msg, modul, import, export);
        }


        /// <summary>
        /// No level check here: the extension sets the context properties first and then logs only
        /// if Verbose is enabled.
        /// </summary>
        public void Verbose(string msg, LogModule modul = LogModule.Global)
        {
            DefaultLogger.Verbose(msg, modul);
        }


        public void Trace(string msg, LogModule modul = LogModule.Global)
        {
            DefaultLogger.Verbose(msg, modul);
        }

        public void Error(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            if (!DefaultLogger.IsErrorEnabled)
            {
                return;
            }

            DefaultLogger.Error(msg, modul, import, export);
        }
        
        /// <summary>
        /// Joins the message and the stack trace with Environment.NewLine and passes them through
        /// the level-checked Error(string) overload.
        /// </summary>
        public void Error(Exception exception, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            Error(exception.Message + Environment.NewLine + exception.StackTrace, modul, import, export);
        }

        public void Error(string additionalMessage, Exception exception, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            Error(additionalMessage + Environment.NewLine + exception.Message + Environment.NewLine + exception.StackTrace, modul, import, export);
        }

        public void Update(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            if (!DefaultLogger.IsDebugEnabled)
            {
                return;
            }

            DefaultLogger.Debug(msg, modul, import, export);
        }

        private string GetMethodName()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(2);
            MethodBase currentMethodName = sf.GetMethod();

            return currentMethodName.Name;
        }


    }
}
