/*
 * Moves the files of the inbound's folder, optionally filtered by extension, into tmpPath. Any
 * file that another process holds open is skipped and picked up on the next run. Success is
 * reported whether or not the folder exists.
 */
using ValteTra.Core.FileTypes;
using System;
using System.IO;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;

namespace ValteTra.Core.MessageProcessor.Import
{
    public class FileImport : IImport
    {
        public bool Execute(DlAppConfig configuration, BaseInOutboundItem item, string tmpPath)
        {
            if (Directory.Exists(item.Path))
            {
                String[] files;
                // An empty Extesion takes all files; otherwise a missing "*" is prefixed, e.g.
                // ".ldt" becomes "*.ldt".
                if (item.Extesion == "")
                {
                    files = Directory.GetFiles(item.Path);
                }
                else
                {
                    var pattern = item.Extesion;
                    if (!pattern.StartsWith("*"))
                    {
                        pattern = "*" + pattern;
                    }
                    files = Directory.GetFiles(item.Path, pattern);
                }

                LogSingleton.Instance.Verbose($"found {files.Length} file{(files.Length != 1 ? "s" : "")} in {item.Path} with SearchPattern = '{item.Extension}'", LogModule.MsgProc);

                foreach (var file in files)
                {
                    try
                    {
                        var name = Path.GetFileName(file);
                        LogSingleton.Instance.Info("get file:" + name, LogModule.MsgProc);

                        if (IsFileLocked(file))
                        {
                            LogSingleton.Instance.Info("file is locked, try next time:" + name, LogModule.MsgProc);
                            continue;
                        }

                        // A file of the same name left in tmpPath is replaced.
                        if (File.Exists(tmpPath + "/" + name))
                        {
                            File.Delete(tmpPath + "/" + name);
                        }

                        File.Move(file, tmpPath + "/" + name);
                        File.Delete(file);
                    }
                    catch (IOException ex)
                    {
                        // Only IOException is caught per file; other exceptions, e.g. denied
                        // access, end the loop and leave Execute.
                        LogSingleton.Instance.Error("MPInbound.getPathFiles error: " + ex.Message, LogModule.MsgProc);
                    }
                }
            }
            else
            {
                LogSingleton.Instance.Error("Dir does not exists:" + item.Path, LogModule.MsgProc);
            }

            return true;
        }

        public string GetMessageProcessorImportWay()
        {
            return $"{EnumMessageProcessorImportModule.Path}";
        }

        /// <summary>
        /// Tries an exclusive read open, and any IOException counts as locked. This includes a file
        /// that vanished since listing, because FileNotFoundException derives from IOException.
        /// </summary>
        public static bool IsFileLocked(string filename)
        {
            try
            {
                using (var stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
            }
            catch (IOException)
            {
                return true;
            }
            return false;
        }
    }
}
