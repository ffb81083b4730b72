/*
 * Keeps a lazily created shared list of text entries and provides static helpers that append to,
 * read, overwrite and delete files and format byte counts. The file helpers catch only IOException
 * and report it through LogSingleton instead of throwing, so a failed read returns an empty string
 * and a failed write leaves things as they were. Overwrites are first written to a sibling ".tmp"
 * file; the target is then deleted and the temporary file moved into its place.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValteTra.Core.Logging;

namespace ValteTra.Core.Common
{

    public class FileLogContext
    {
        /// <summary>
        /// Created on the first read of Instance and then reused for the rest of the process.
        /// </summary>
        private static FileLogContext _instance;

        private FileLogContext()
        {
            _entries = new List<string>();
        }

        public static FileLogContext Instance
        {
            // The first access builds the instance and stores it; every later access returns that
            // same object.
            get { return _instance ?? (_instance = new FileLogContext()); }
        }

        List<string> _entries;
        public List<string> Entries
        {
            get
            {
                return _entries;
            }
        }

        public void AddEntry(string message)
        {
            Entries.Add(message);
        }

        /// <summary>
        /// Swaps in a new list rather than emptying the old one, so a list obtained earlier from
        /// Entries keeps its old items and does not receive new ones.
        /// </summary>
        public void ClearEntries()
        {
            _entries = new List<string>();
        }
    }

    public static class FileHandle
    {
        /// <summary>
        /// Opens the file in append mode, so a missing file is created and existing text is kept;
        /// no newline is added after sLines.
        /// </summary>
        public static void Append(string sFilename, string sLines, IMessengerLog log)
        {
            try
            {
                var sw = new StreamWriter(sFilename, true);
                sw.Write(sLines);
                sw.Close();
            }
            catch (IOException ex)
            {
                LogSingleton.Instance.Error("FileHandle.Append error: " + ex.Message,LogModule.Global,"","");
            }
        }

        /// <summary>
        /// Returns "" both when the file is missing and when reading fails, so callers cannot tell
        /// these cases apart from an empty file.
        /// </summary>
        public static string ReadFile(string sFilename, IMessengerLog log)
        {
            string sResult = "";
            if (File.Exists(sFilename))
            {
                try
                {
                    var sr = new StreamReader(sFilename, Encoding.Default);
                    sResult = sr.ReadToEnd();
                    sr.Close();
                }
                catch (IOException ex)
                {
                    LogSingleton.Instance.Error("FileHandle.ReadFile error: " + ex.Message, LogModule.Global, "", "");
                }
            }
            return sResult;
        }

        /// <summary>
        /// Works like the other overload, but decodes the text with the caller's encoding instead
        /// of Encoding.Default.
        /// </summary>
        public static string ReadFile(string sFilename, Encoding encoding, IMessengerLog log)
        {
            string sResult = "";
            if (!File.Exists(sFilename))
            {
                return sResult;
            }
            try
            {
                var sr = new StreamReader(sFilename, encoding);
                sResult = sr.ReadToEnd();
                sr.Close();
            }
            catch (IOException ex)
            {
                LogSingleton.Instance.Error("FileHandle.ReadFile error: " + ex.Message, LogModule.Global, "", "");
            }
            return sResult;
        }

        /// <summary>
        /// Writes with WriteLine, so the saved file always ends with one extra "\r\n" after
        /// content.
        /// </summary>
        public static void WriteFile(string filename, string content, IMessengerLog log)
        {
            try
            {
                string ext = Path.GetExtension(filename);
                if (ext == null)
                    return;

                // An exception while writing the temporary file happens before the delete, so the
                // original file is still in place. For example, "a.txt" is first written as
                // "a.txt.tmp".
                string tmpfile = filename + ".tmp";

                var sw = new StreamWriter(tmpfile, false, Encoding.Default) { NewLine = "\r\n" };
                sw.WriteLine(content);
                sw.Close();

                // File.Move throws if the destination already exists, so the old file has to be
                // removed first.
                if (File.Exists(filename))
                    File.Delete(filename);

                File.Move(tmpfile, filename);
            }
            catch (IOException ex)
            {
                LogSingleton.Instance.Error("FileHandle.WriteFile error: " + ex.Message, LogModule.Global, "", "");
            }
        }

        /// <summary>
        /// Uses the same temp-then-move sequence as the text overload, but stores the bytes exactly
        /// as given.
        /// </summary>
        public static void WriteFile(string filename, byte[] content, IMessengerLog log)
        {
            try
            {
                string ext = Path.GetExtension(filename);
                if (ext == null)
                    return;

                string tmpfile = filename + ".tmp";

                File.WriteAllBytes(tmpfile, content);

                if (File.Exists(filename))
                    File.Delete(filename);

                File.Move(tmpfile, filename);
            }
            catch (IOException ex)
            {
                LogSingleton.Instance.Error("FileHandle.WriteFile error: " + ex.Message, LogModule.Global, "", "");
            }
        }

        public static void Delete(string file, IMessengerLog log)
        {
            try
            {
                File.Delete(file);
            }
            catch (IOException ex)
            {
                LogSingleton.Instance.Error("FileHandle.Delete error: " + ex.Message, LogModule.Global, "", "");
            }
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024 or TB is reached. For example, 1536 is
        /// divided once to give "1.5 KB", and 1024 gives "1 KB" because the "0.##" format drops
        /// trailing zeros.
        /// </summary>
        public static string FormatFileSize(double fileSize)
        {
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            int order = 0;
            while (fileSize >= 1024 && order < sizes.Length - 1)
            {
                order++;
                fileSize = fileSize / 1024;
            }

            return string.Format("{0:0.##} {1}", fileSize, sizes[order]);
        }
    }
}
