/*
 * Logs to a text file for GnuPG operations. Every method, whatever its level, module or
 * import/export arguments, ends in WriteLog, which appends one timestamped line to gpg.log in the
 * given working directory.
 */
using System;
using System.IO;
using ValteTra.Core.Logging;

namespace Messenger.Core.Security.Logging
{
	public class FileLog : IMessengerLog
	{	
		private string _gpgWorkingDirectory;

		public FileLog(string gpgWorkingDirectory)
		{
			_gpgWorkingDirectory = gpgWorkingDirectory;
		}

		/// <summary>
		/// Each call opens the file in append mode, creating it if needed, writes one line and
		/// closes it again. The timestamp uses DateTime.Now in the current culture's format. A
		/// write that throws leaves the writer unclosed.
		/// </summary>
		private void WriteLog(string message)
		{
			StreamWriter writer = new StreamWriter(_gpgWorkingDirectory + "\\gpg.log", true);
			writer.Write(DateTime.Now + ": " + message + "\r\n");
			writer.Close();
		}
		/// <summary>
		/// A call like Error("x") binds to this overload rather than the one with optional
		/// parameters, because C# prefers the candidate with no omitted defaults.
		/// </summary>
		public void Error(string msg)
		{
			WriteLog(msg);
			
		}

		public void Error(string msg, LogModule modul)
		{
			WriteLog(msg);
			
		}

		public void Info(string msg)
		{
			WriteLog(msg);
			
		}

		public void Info(string msg, LogModule modul)
		{
			WriteLog(msg);
		}

		public void Debug(string msg)
		{
			WriteLog(msg);
		}

		public void Debug(string msg, LogModule modul)
		{
			WriteLog(msg);
		}

		public void Update(string msg)
		{
			WriteLog(msg);
		}

		public void Update(string msg, LogModule modul)
		{
			WriteLog(msg);
		}

        /// <summary>
        /// The module, import and export arguments are accepted but do not affect the line that is
        /// written.
        /// </summary>
        public void Error(string msg, LogModule modul = LogModule.Global, string import="", string export="")
        {
            WriteLog(msg);
        }

        /// <summary>
        /// Only the message and the stack trace are logged, joined by a newline. Inner exceptions
        /// are not included.
        /// </summary>
        public void Error(Exception exception, LogModule modul = LogModule.Global, string import="", string export="")
        {
            Error(exception.Message + Environment.NewLine + exception.StackTrace, modul, import, export);
        }

        public void Info(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            WriteLog(msg);
        }

        public void Debug(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            WriteLog(msg);
        }

        public void Update(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            WriteLog(msg);
        }
    }
}
