/*
 * Holds the XML-serialized lists of external programs attached to inbounds and outbounds, and the
 * code that runs them. BatchInbound loads or saves a BatchProcessList document whose Applications
 * elements map to BiApplication. Each BiApplication substitutes the %install, %f and %d
 * placeholders into its Program and Arguments, starts the program without a window and logs
 * whatever it prints. The %f value is inserted with Windows command-line quoting, so a path with
 * spaces or quotes stays a single argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValteTra.Core.Common;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;

namespace ValteTra.Core.MessageProcessor
{
    [XmlRoot("BatchProcessList")]
    public class BatchInbound
    {
        /// <summary>
        /// Each Applications element becomes one entry; callers check this array for null before
        /// iterating.
        /// </summary>
        [XmlElement("Applications")]
        public BiApplication[] Application;


        public void Save(string filename, string comment)
        {
            XmlSerializer deSerial = new XmlSerializer(this.GetType());
            // The output is indented, and the comment written before the root element carries the
            // placeholder help text given by the caller.
            var xmlWriterSettings = new XmlWriterSettings() { Indent = true, NewLineHandling = NewLineHandling.Entitize };
            using (var writer = XmlWriter.Create(filename, xmlWriterSettings))
            {
                writer.WriteStartDocument();
                writer.WriteComment(comment);
                deSerial.Serialize(writer, this);
                writer.Close();
            }
        }

        /// <summary>
        /// Any failure, such as a missing file or malformed XML, is swallowed and reported as null,
        /// so callers must treat null as nothing to run.
        /// </summary>
        public static BatchInbound Load(string filename)
        {
            try
            {
                XmlSerializer deSerial = new XmlSerializer(typeof(BatchInbound));
                BatchInbound result;
                using (StreamReader reader = new StreamReader(filename))
                {
                    result = (BatchInbound)deSerial.Deserialize(reader);
                    reader.Close();
                }

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    [XmlRoot("Application")]
    public class BiApplication
    {
        [XmlElement("Program")]
        public string AbsolutePath;

        [XmlElement("Arguments")]
        public string Arguments;

        [XmlElement("AsThread")]
        public Boolean IsThread;

        /// <summary>
        /// Placeholders are substituted into the fields themselves, so Arguments and AbsolutePath
        /// keep the replaced text after the call.
        /// </summary>
        public void Execute(BaseInOutboundItem importExport, string filename)
        {
            try
            {
                // An entry without a program path is skipped without logging.
                if(string.IsNullOrEmpty(AbsolutePath))
                    return;

                Arguments = Arguments.Replace("%install", Common.StartupPathFromRegistry.StartupPath);

                // %f is inserted with quoting through ReplaceArgument, while %d and %install are
                // plain text replacements with no quotes added.
                if (!string.IsNullOrEmpty(filename))
                    Arguments = ReplaceArgument(Arguments, "%f", filename);

                // %d takes the item's path and stays in the text when no item or an empty path is
                // given.
                string d = importExport?.Path;
                if (!string.IsNullOrEmpty(d))
                    Arguments = Arguments.Replace("%d", d);

                AbsolutePath = AbsolutePath.Replace("%install", Common.StartupPathFromRegistry.StartupPath);

                Process process = new Process 
                { 
                    StartInfo =
                    {
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                        FileName = AbsolutePath,
                        Arguments = Arguments,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    }
                };

                // Standard error is drained asynchronously while standard output is read to the
                // end, because reading both pipes one after the other can block once the child
                // fills the pipe that is not being read.
                process.Start();
                var errorTask = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                string error = errorTask.Result;
                process.WaitForExit();

                if (!string.IsNullOrEmpty(output.Trim()))
                {
                    LogSingleton.Instance.Info("batch execute: " + output.Trim(), LogModule.MsgProc);
                }

                if (!string.IsNullOrEmpty(error.Trim()))
                {
                    LogSingleton.Instance.Error("batch execute: " + error.Trim(), LogModule.MsgProc);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a program that cannot be started, is logged with the file
                // name rather than thrown, so the caller goes on with its next application.
                LogSingleton.Instance.Error("Error on execute '" + filename + "' batch\r\n" + ex.Message+"\r\n"+ex.StackTrace, LogModule.MsgProc);
            }
        }

        /// <summary>
        /// Replaces each ordinal match of the placeholder. An occurrence not preceded by a quote
        /// gets its value wrapped in quotes. An occurrence preceded by a quote relies on the
        /// template's own quotes, and its trailing backslashes are doubled only when a closing
        /// quote follows it. Example: template -i %f with value C:\dir\ gives -i "C:\dir\\", so the
        /// final backslash does not escape the added quote.
        /// </summary>
        private static string ReplaceArgument(string arguments, string placeholder, string value)
        {
            StringBuilder sb = new StringBuilder();
            int start = 0;
            int index;
            while ((index = arguments.IndexOf(placeholder, start, StringComparison.Ordinal)) >= 0)
            {
                sb.Append(arguments, start, index - start);
                int end = index + placeholder.Length;
                bool quotedInTemplate = index > 0 && arguments[index - 1] == '"';
                bool quoteFollows = !quotedInTemplate || (end < arguments.Length && arguments[end] == '"');
                sb.Append(EscapeArgument(value, !quotedInTemplate, quoteFollows));
                start = end;
            }
            sb.Append(arguments, start, arguments.Length - start);
            return sb.ToString();
        }

        /// <summary>
        /// Applies the Windows command-line escaping rules: a run of backslashes before a quote is
        /// doubled plus one, so a"b becomes a\"b, while backslashes before any other character are
        /// kept as they are.
        /// </summary>
        private static string EscapeArgument(string value, bool addQuotes, bool quoteFollows)
        {
            StringBuilder sb = new StringBuilder();
            if (addQuotes)
                sb.Append('"');
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled only when a quote will follow them, so they are not
            // read as escaping it.
            sb.Append('\\', quoteFollows ? backslashes * 2 : backslashes);
            if (addQuotes)
                sb.Append('"');
            return sb.ToString();
        }
    }
}
