/*
 * Merges the LDT version 3 files of one directory into a single file. The constructor reads each
 * *.ldt file once and keeps those that IsLdtV3 accepts. InteractiveMerge stops on an empty list or
 * on an existing target the caller won't overwrite, then calls Merge. Merge keeps the first file's
 * header, joins the body blocks of all files, adds a footer carrying a SHA-1 hash of the merged
 * text, writes the result and deletes the source files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;

namespace ValteTra.Core.LDTMerge
{
    public class LdtV3Merger
    {
        private readonly IMessengerLog _logger;
        private readonly DirectoryInfo _collectFromDirectoryInfo;

        /// <summary>
        /// Filled once in the constructor, so files that appear later are not picked up by this
        /// instance.
        /// </summary>
        private IEnumerable<IFileList> _fileList;

        public int FileCount => _fileList?.Count() ?? 0;

        public LdtV3Merger(string directory, IMessengerLog logger)
        {
            _logger = logger;
            _collectFromDirectoryInfo = new DirectoryInfo(directory);

            _fileList = SplitByRecordType(_collectFromDirectoryInfo);
        }

        /// <summary>
        /// True when any value listed for field 8000 equals 8205; the same pair marks the start of
        /// the body block in GetLdtBody.
        /// </summary>
        public static bool IsLdtV3(string fileContent)
        {
            //only v3
            return LdtLib.GetFieldList("8000", fileContent).Any(item => item == "8205");
        }

        private static List<IFileList> SplitByRecordType(DirectoryInfo directory)
        {
            List<IFileList> fileList = new List<IFileList>();

            foreach (string currentFile in directory.GetFiles("*.ldt").Select(p=> p.FullName).ToArray())
            {
                var listItem = new FileList
                {
                    content = File.ReadAllText(currentFile, Encoding.Default),
                    name = currentFile,
                };

                if (IsLdtV3(listItem.content))
                {
                    // This method is static and cannot reach _logger, so it logs through
                    // LogSingleton.
                    LogSingleton.Instance.Debug("add file '" + Path.GetFileName(currentFile) + "' to merge list", LogModule.Ldtmerge);
                    fileList.Add(listItem);
                }
            }

            return fileList;
        }

        public IEnumerable<string> InteractiveMerge(InteractiveMergeArgs arguments)
        {
            var fileList = _fileList.ToList();
            if (!fileList.Any())
            {
                return new[]{$"Es wurden keine Dateien im Verzeichnis\r\n'{_collectFromDirectoryInfo.FullName}'\r\n zur Zusammenführung gefunden." };
            }

            // Without a callback, an existing target file always stops the merge.
            if (arguments.OnFileAlreadyExistAction == null)
            {
                arguments.OnFileAlreadyExistAction = s => false;
            }

            var fullFileName = Path.Combine(arguments.MergeTargetDirectory, arguments.MergeFileName);
            
            if (File.Exists(fullFileName) && !arguments.OnFileAlreadyExistAction(fullFileName))
            {
                return new []
                {
                    $"Datei {Path.Combine(arguments.MergeTargetDirectory, arguments.MergeFileName)} existiert bereits...\r\nKeine Zusammenführung von LDT V3 Befunden"
                };
            }

            // Overwriting is passed as true because the existing-file decision was already made
            // above.
            Merge(
                fileList,
                arguments.MergeTargetDirectory,
                arguments.MergeFileName,
                true,
                true
            );

            // Example: one file gives 'Bericht wurde', and two or more give 'Berichte wurden'.
            return new[]
            {
                $"Export-Pfad: '{arguments.MergeTargetDirectory}'\r\n{fileList.Count} LDT V3 Bericht{(fileList.Count > 1 ? "e" : "")} wurde{(fileList.Count > 1 ? "n" : "")} zusammengeführt."
            };
        }

        /// <summary>
        /// Needs at least one file, because First throws on an empty list. The whole text is built
        /// before the target check, and if the target exists without overwriteExisting, nothing is
        /// written or deleted.
        /// </summary>
        public void Merge(IEnumerable<IFileList> files, string outputPath, string filename, bool overwriteExisting, bool cleanSingleFilesOnSuccess = true)
        {
            WriteLog("start ldt v3 merge");

            List<IFileList> fileList = files.ToList();
            var fileListCount = fileList.Count;
            var firstFile = fileList.First().content;

            WriteLog($"found {fileListCount} file{(fileListCount != 1 ? "s" : "")} to merge");

            //STEP: collect the whole body
            StringBuilder sb = new StringBuilder();
            
            fileList.ForEach(file =>
            {
                sb.Append(GetLdtBody(file.content));
            });

            string ldtBody = sb.ToString();

            // Only the first file's header is used; the headers of the other files are dropped.
            string header = GetLldtHeader(firstFile);
            string footer = GenerateFooter(header, ldtBody);

            // Each part is trimmed and ended with CRLF, the same layout GenerateFooter hashes, so
            // the hashed text matches the file content up to the hash line.
            string mergeResult = header.Trim() + "\r\n" + ldtBody.Trim() + "\r\n" + footer.Trim() + "\r\n";

            var destinationFile = Path.Combine(outputPath, filename);
            if (File.Exists(destinationFile) && !overwriteExisting)
            {
                return;
            }

            // File.Delete does nothing when the file is missing, so a first write passes through
            // here too.
            File.Delete(destinationFile);
            File.WriteAllText(destinationFile, mergeResult, Encoding.Default);

            if (cleanSingleFilesOnSuccess)
            {
                // The output may lie in the source directory and match *.ldt, so it is left out by
                // a case-insensitive full-path comparison before the sources are deleted.
                CleanFiles(fileList.Where(f => !string.Equals(Path.GetFullPath(f.name), Path.GetFullPath(destinationFile), StringComparison.OrdinalIgnoreCase)));
            }
        }

        private void CleanFiles(IEnumerable<IFileList> fileList)
        {
            fileList.ToList().ForEach(item =>
            {
                WriteLog("delete " + item.name);
                File.Delete(item.name);
            });
        }

        private void WriteLog(string message)
        {
            _logger?.Debug(message, LogModule.Ldtmerge);
        }

        /// <summary>
        /// Returns three lines: the fixed first footer line, the hash line (prefix 0499300 followed
        /// by the SHA-1 result) and the closing line. The hash input is the header, the body and
        /// the first footer line, each trimmed and ended with CRLF.
        /// </summary>
        private string GenerateFooter(string header, string body)
        {
            string secondFooterLine = "01380008221\r\n";//SatzArt
            
            //calculate sha1
            string rawFooter = (header.Trim() + "\r\n" + body.Trim() + "\r\n" + secondFooterLine).Trim() + "\r\n";
            var hash = HashingAlgorithms.ComputeHashSha1(rawFooter, Encoding.Default);

            return
                secondFooterLine +
                $"0499300{hash}" + "\r\n" +
                "01380018221" + "\r\n"; //SatzArt
        }

        /// <summary>
        /// Collects every line from a start line (any three characters, then 80008205) through the
        /// next end line (80018205), both included, and keeps every such block in the content.
        /// Lines keep any trailing CR, because the split is on LF only. Example: the lines H,
        /// xxx80008205, A, xxx80018205, F yield the middle three.
        /// </summary>
        private string GetLdtBody(string content)
        {
            StringBuilder sbLine = new StringBuilder();

            var parsedLines = content.Split('\n');

            var reStart = new Regex("^...80008205", RegexOptions.Compiled);
            var reEnd = new Regex("^...80018205", RegexOptions.Compiled);
            
            bool sha1End = false;

            foreach (string line in parsedLines)
            {
                if (reStart.IsMatch(line.Trim()))
                    sha1End = true;

                // The end line is appended here because the flag is cleared before the check
                // below.
                if (reEnd.IsMatch(line.Trim()))
                {
                    sha1End = false;
                    sbLine.AppendFormat("{0}\n", line );
                }

                if (sha1End)
                {
                    sbLine.AppendFormat("{0}\n", line);
                }
            }

            return sbLine.ToString();
        }

        /// <summary>
        /// Returns every line before the first start line; without a start line it returns the
        /// whole content.
        /// </summary>
        private string GetLldtHeader(string content)
        {
            StringBuilder sbLine = new StringBuilder();

            var parsedLines = content.Split('\n');

            var re = new Regex("^...80008205", RegexOptions.Compiled);

            foreach (string line in parsedLines)
            {
                if (re.IsMatch(line.Trim()))
                    break;

                sbLine.Append(line + "\n");
            }

            return sbLine.ToString();
        }

        private class LanrInfo
        {
            public string Lanr{ get; set; }
            public string Name{ get; set; }
        }

        public class InteractiveMergeArgs
        {
            public string MergeTargetDirectory { get; set; }
            public string MergeFileName { get; set; }
            /// <summary>
            /// Receives the full target path; returning true lets the merge overwrite it.
            /// </summary>
            public Func<string,bool> OnFileAlreadyExistAction { get; set; }
        }
        

    }
}
