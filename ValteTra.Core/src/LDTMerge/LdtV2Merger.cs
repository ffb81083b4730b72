/*
 * Merges the LDT text files in one directory into a single output file per record kind, or into
 * one combined file. The constructor reads every *.ldt file at once, deletes superseded part
 * results from disk, and sorts the contents into an FA and an LG list by the values of field 8000.
 * Later calls work only on these in-memory lists. A merge keeps the header of the first file,
 * joins the record sections of all files, rebuilds the header's 0211/0212 lines from every file,
 * and appends a newly computed footer. By default the source files are deleted after the output is
 * written.
 */
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace ValteTra.Core.LDTMerge
{
    public class LdtV2Merger
    {
        /// <summary>
        /// Chooses which list GetFiles returns: the FA list, the LG list, or both joined for one
        /// combined file.
        /// </summary>
        public enum Mode
        {
            Fa,
            Lg,
            CombineFaAndLg
        }

        /// <summary>
        /// Gives the label used in result messages: "LDT" for the combined mode and the enum name
        /// otherwise, so Fa yields "Fa".
        /// </summary>
        internal static string ModeToString(Mode mode)
        {
            return mode == Mode.CombineFaAndLg ? "LDT" : mode.ToString();
        }

        /// <summary>
        /// Input for InteractiveMerge. OnFileAlreadyExistAction receives the full output path and
        /// returns true to allow an existing file to be overwritten.
        /// </summary>
        public class InteractiveMergeArgs
        {
            public string MergeTargetDirectory { get; set; }
            public string FaFileName { get; set; }
            public string LgFileName { get; set; }
            public Func<string, bool> OnFileAlreadyExistAction { get; set; }
        }

        /// <summary>
        /// Holds the value of a source file's first 0212 line and the value of its first 0211 line,
        /// for rebuilding the merged header.
        /// </summary>
        private class LanrInfo
        {
            public string Lanr { get; set; }
            public string Name { get; set; }
        }

        private readonly IMessengerLog _logger;
        private readonly DirectoryInfo _collectFromDirectoryInfo;
        /// <summary>
        /// Both lists are filled once by the constructor. A file can sit in both lists or in
        /// neither.
        /// </summary>
        private IEnumerable<IFileList> _fileListFa;
        private IEnumerable<IFileList> _fileListLg;

        public int FileCountFa => _fileListFa?.Count() ?? 0;

        public int FileCountLg => _fileListLg?.Count() ?? 0;

        /// <summary>
        /// All directory work happens here: reading, deleting superseded part results, and
        /// splitting. Files that appear later are not seen by this instance.
        /// </summary>
        public LdtV2Merger(string directory, IMessengerLog logger)
        {
            _logger = logger;
            _collectFromDirectoryInfo = new DirectoryInfo(directory);
            SplitByRecordType(BuildFileList(_collectFromDirectoryInfo));
        }

        /// <summary>
        /// Split fileList into filelist by RecordType (FA/LG)
        /// </summary>
        /// <param name="files"></param>
        private void SplitByRecordType(IEnumerable<IFileList> files)
        {
            // A file goes to FA if field 8000 holds 8201, 8203 or 8204, and to LG if it holds
            // 8202. The two checks are independent, so a file with both kinds lands in both lists,
            // and a file with neither is left out of every merge but not deleted.
            var faList = new List<IFileList>();
            var lgList = new List<IFileList>();

            foreach (var file in files)
            {
                var fieldlist = LdtLib.GetFieldList("8000", file.content);
                if (fieldlist.Any(item => item == "8201" || item == "8203" || item == "8204")) faList.Add(file);
                if (fieldlist.Any(item => item == "8202")) lgList.Add(file);
            }

            _fileListFa = faList;
            _fileListLg = lgList;
        }

        /// <summary>
        /// scan current directory for file with the extension ldt
        /// and build the filelist
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        private IEnumerable<IFileList> BuildFileList(DirectoryInfo directory)
        {
            // Only names that split into exactly five dot-separated parts ending in ldt go through
            // the part/end result check; any other .ldt file is added as it is. The split runs
            // over the full path, so the first part also carries the directory.
            var availableFiles = new List<IFileList>();
            var pathList = directory.GetFiles("*.ldt").Select(p => p.FullName).ToArray();
            foreach (var path in pathList)
            {
                var splittedPath = path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (splittedPath.Length == 5 && splittedPath[4].ToLowerInvariant() == "ldt")
                {
                    // filename_part1.LabNo.ResultType.Date.ldt
                    // filename_part1 -> jeder Kunde einen eigenen Namen, vorher immer ein Leerstring "" 
                    // LabNo = Auftragsnummer
                    // ResultType = E für Endbericht und T für Teilbericht
                    // Date = Auftragsdatum
                    var filename = splittedPath[0];
                    var labno = splittedPath[1];
                    var resultType = splittedPath[2];
                    var date = splittedPath[3];
                    var extension = splittedPath[4];
                    // Builds both possible sibling names for the same order. For example, parts a,
                    // 100, T and d give a.100.E.d.ldt and a.100.T.d.ldt, so either sibling can be
                    // matched by EndsWith.
                    var endResultFilename = filename + "." + labno + ".E" + "." + date + "." + extension;
                    var partResultFilename = filename + "." + labno + ".T" + "." + date + "." + extension;

                    // Lookups only see files taken earlier, so the result depends on the directory
                    // listing order. A T file found first is removed when its E file arrives; an E
                    // file found first causes a later T file to be skipped. In both cases the part
                    // result is deleted from disk, before any merge runs.
                    var partResult = availableFiles.FirstOrDefault(item => item.name.EndsWith(partResultFilename));
                    var endResult = availableFiles.FirstOrDefault(item => item.name.EndsWith(endResultFilename));

                    // if we already have a part result file for that order and we've got a endresult,
                    // remove the part result from the list
                    if (partResult != null && resultType == "E")
                    {
                        LogSingleton.Instance.Debug($"replace part result for order {filename} with endresult", LogModule.Ldtmerge);
                        availableFiles.Remove(partResult);
                        File.Delete(partResult.name);
                    }

                    // if we already have a endresult and we've got a part result file for that order,
                    // ignore this file
                    if (endResult != null && resultType == "T")
                    {
                        LogSingleton.Instance.Debug($"skip part result for order {filename}, we already have a endresult", LogModule.Ldtmerge);
                        File.Delete(path);
                        continue;
                    }
                }

                LogSingleton.Instance.Debug($"add file '{Path.GetFileName(path)}' to merge list", LogModule.Ldtmerge);
                // Content is read with Encoding.Default, the same encoding used to write the
                // output, and is held whole in memory.
                availableFiles.Add(new FileList { content = File.ReadAllText(path, Encoding.Default), name = path });
            }
            return availableFiles;
        }

        /// <summary>
        /// Returns a fresh list. In combined mode FA files come first, so the first FA file
        /// supplies the header. Distinct drops the second copy of a file object that sits in both
        /// lists.
        /// </summary>
        private IEnumerable<IFileList> GetFiles(Mode mode)
        {
            switch (mode)
            {
                case Mode.Fa:
                    return _fileListFa.ToList();

                case Mode.Lg:
                    return _fileListLg.ToList();

                case Mode.CombineFaAndLg:
                default:
                    return _fileListFa.Concat(_fileListLg).Distinct().ToList();
            }
        }

        /// <summary>
        /// Returns a German status message instead of throwing for the two expected stops: nothing
        /// to merge, or an existing output file that the callback declines. Merge is called with
        /// overwriteExisting true, so once this check passes an existing file is replaced.
        /// </summary>
        private string DoMerge(Mode mode, string mergeTargetDirectory, string filename, Func<string, bool> onFileAlreadyExistAction = null)
        {
            var files = GetFiles(mode).ToList();

            // This guard also keeps Merge from calling First() on an empty list.
            if (!files.Any())
            {
                return "Es wurden keine Dateien im Verzeichnis\r\n" +
                       $"'{this._collectFromDirectoryInfo.FullName}'\r\n zur Zusammenführung gefunden.";
            }

            // Shit-hack: when this should be called in batch mode or outside a GUI,
            // pass on a func that returns false to throw no MessageBox
            if (onFileAlreadyExistAction == null)
            {
                onFileAlreadyExistAction = (s) => false;
            }

            if (File.Exists(Path.Combine(mergeTargetDirectory, filename)) &&
                !onFileAlreadyExistAction(Path.Combine(mergeTargetDirectory, filename)))
                return $"Datei {Path.Combine(mergeTargetDirectory, filename)} existiert bereits...\r\nKeine Zusammenführung von {ModeToString(mode)} Befunden";

            Merge(files, mode, mergeTargetDirectory, filename, true);
            // Plural endings follow the count; for example, 3 files give "Berichte wurden".
            return $"Export-Pfad: '{mergeTargetDirectory}'\r\n{files.Count} {ModeToString(mode)}-Bericht{(files.Count > 1 ? "e" : "")} wurde{(files.Count > 1 ? "n" : "")} zusammengeführt.";
        }

        /// <summary>
        /// Returns one message when the FA and LG names match, ignoring case, and otherwise two
        /// messages, FA first. In the two-file case the FA merge deletes its sources before the LG
        /// merge runs, which still works because all contents were read at construction.
        /// </summary>
        public IEnumerable<string> InteractiveMerge(InteractiveMergeArgs arguments)
        {
            if (!string.IsNullOrWhiteSpace(arguments.FaFileName) && string.IsNullOrWhiteSpace(arguments.LgFileName))
            {
                // FA-Result-Name is already FA or LG -> only one LDT-File will be written
                arguments.LgFileName = arguments.FaFileName;
            }

            if (arguments.FaFileName.Equals(arguments.LgFileName, StringComparison.InvariantCultureIgnoreCase))
            {
                // fa/lg in einer datei zusammenfassen
                return new[] { DoMerge(Mode.CombineFaAndLg, arguments.MergeTargetDirectory, arguments.FaFileName, arguments.OnFileAlreadyExistAction) };
            }


            return new[]
            {
                DoMerge(Mode.Fa, arguments.MergeTargetDirectory, arguments.FaFileName, arguments.OnFileAlreadyExistAction),
                DoMerge(Mode.Lg, arguments.MergeTargetDirectory, arguments.LgFileName, arguments.OnFileAlreadyExistAction)
            };
        }

        /// <summary>
        /// Builds the output as header, body and footer, each trimmed and ended with CRLF. Callers
        /// must pass at least one file, because the header comes from the first one.
        /// </summary>
        private void Merge(IEnumerable<IFileList> files, Mode mode, string outputPath, string filename, bool overwriteExisting, bool cleanSingleFilesOnSuccess = true)
        {
            WriteLog($"start ldt merge in {mode} mode");
            var fileList = files.ToList();

            var fileCount = fileList.Count;
            var headerContent = fileList.First().content;

            WriteLog($"found {fileCount} file{(fileCount != 1 ? "s" : "")} to merge");

            StringBuilder body = new StringBuilder();

            Dictionary<string, LanrInfo> lanrList = new Dictionary<string, LanrInfo>();

            // Each distinct value is recorded once, and when two files share a value the first
            // file's name is kept. Files without a 0212 line yield an empty value and are skipped.
            // Bodies are appended in file order.
            fileList.ForEach(file =>
            {
                LanrInfo l = new LanrInfo() { Lanr = ExtractLanr(file.content), Name = ExtractLanrName(file.content) };
                if (l.Lanr != string.Empty && !lanrList.ContainsKey(l.Lanr))
                {
                    lanrList.Add(l.Lanr, l);
                }

                body.Append(GetLdtBody(file.content));
            });

            var workingBody = body.ToString();

            // The header is cut from the first file before its first record start. Its 0212 lines
            // are then dropped and each 0211 line is replaced by the collected list.
            var workingHeader = InjectLanrInfo(lanrList, GetLldtHeader(headerContent));

            // The footer is computed from the final header and body, so it must be built last.
            var workingFooter = GenerateFooter(workingHeader, workingBody);

            // Trim removes the empty piece left after the last '\n' and any blank edges. The fixed
            // CRLF joins are what make the footer's size figure match this string.
            var result = workingHeader.Trim() + "\r\n" + workingBody.Trim() + "\r\n" + workingFooter.Trim() + "\r\n";

            string outputFilename = Path.Combine(outputPath, filename);

            // DoMerge passes overwriteExisting true, so from there an existing file is deleted and
            // rewritten.
            if (File.Exists(outputFilename) && !overwriteExisting) return;

            File.Delete(outputFilename);
            File.WriteAllText(outputFilename, result, Encoding.Default);

            if (cleanSingleFilesOnSuccess)
            {
                // Sources are deleted only after the write succeeds. The output file is excluded
                // by comparing full paths ignoring case, in case it was also scanned as an input.
                CleanFiles(fileList.Where(f => !string.Equals(Path.GetFullPath(f.name), Path.GetFullPath(outputFilename), StringComparison.OrdinalIgnoreCase)));
            }
        }

        /// <summary>
        /// File.Delete does not throw for a missing file, so a file already deleted by the FA merge
        /// in the same run causes no error in the LG merge.
        /// </summary>
        private void CleanFiles(IEnumerable<IFileList> fileList)
        {
            fileList.ToList().ForEach(item =>
            {
                WriteLog("delete " + item.name);
                File.Delete(item.name);
            });
        }

        // acts as defensive wrapper for optional logger
        private void WriteLog(string message)
        {
            _logger?.Debug(message, LogModule.Ldtmerge);
        }

        /// <summary>
        /// Lines are matched after trimming, as three arbitrary characters followed by a field id.
        /// Every 0212 line is dropped. Every 0211 line is replaced by the whole list: one 0212 line
        /// per entry, followed by its 0211 line when a name exists. A header without a 0211 line
        /// gets no entries.
        /// </summary>
        private string InjectLanrInfo(Dictionary<string, LanrInfo> lanrList, string content)
        {
            StringBuilder sb = new StringBuilder();
            var lines = content.Split(new[] { '\n' });
            Regex r1 = new Regex(@"^...0211", RegexOptions.Compiled);
            Regex r2 = new Regex(@"^...0212", RegexOptions.Compiled);
            foreach (var line in lines)
            {
                if (r2.IsMatch(line.Trim()))
                {
                    continue;
                }

                if (r1.IsMatch(line.Trim()))
                {
                    foreach (var l in lanrList.Values)
                    {
                        // The length prefix counts 3 digits, the 4-digit id, the value and CRLF,
                        // hence 9 + length. A 9-character value gives 018, then 0212, then the
                        // value.
                        sb.Append(string.Format("{0:000}{1}{2}\r\n", 9 + l.Lanr.Length, "0212", l.Lanr));
                        if (l.Name != string.Empty)
                        {
                            sb.Append(string.Format("{0:000}{1}{2}\r\n", 9 + l.Name.Length, "0211", l.Name));
                        }
                    }
                    continue;
                }

                // Kept lines still end in their own '\r' from the split, so adding '\n' restores
                // the original CRLF.
                sb.Append(line + "\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the first 0212 value or empty. Substring(7) drops the 3-digit length and the
        /// 4-digit id, and Trim removes the trailing '\r'.
        /// </summary>
        private string ExtractLanr(string content)
        {
            var lines = content.Split(new[] { '\n' });
            Regex r = new Regex(@"^...0212", RegexOptions.Compiled);
            foreach (var line in lines)
            {
                if (r.IsMatch(line.Trim()))
                {
                    return line.Substring(7).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same scan as ExtractLanr, for the first 0211 line, regardless of which 0212 line it sits
        /// near.
        /// </summary>
        private string ExtractLanrName(string content)
        {
            var lines = content.Split(new[] { '\n' });
            Regex r = new Regex(@"^...0211", RegexOptions.Compiled);
            foreach (var line in lines)
            {
                if (r.IsMatch(line.Trim()))
                {
                    return line.Substring(7).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Each fixed line starts with its own length including CRLF: 13 and 14, and the third line
        /// is 17. The footer is therefore 44 characters, trimmed to 42 in Merge. With the three
        /// CRLF joins, the merged text is header + body + 48 characters long, which is the value
        /// written. For example, a 100-character header and a 500-character body give 00000648.
        /// </summary>
        private string GenerateFooter(string header, string body)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("01380008221\r\n");
            sb.Append("014810000044\r\n");
            sb.AppendFormat("0179202{0:00000000}\r\n", (header.Trim().Length + body.Trim().Length) + 48);
            return sb.ToString();
        }

        /// <summary>
        /// Keeps lines from a record start (an 8000 line with 8201, 8202 or 8203) up to, but not
        /// including, the next 8000 line with 8221. The start line is kept because the flag is set
        /// before the output check. Lines outside these sections, including the file's own header
        /// and footer, are left out.
        /// </summary>
        private string GetLdtBody(string content)
        {
            StringBuilder ldtBody = new StringBuilder();
            var lines = content.Split(new[] { '\n' });
            Regex r1 = new Regex(@"^...8000820[123]", RegexOptions.Compiled);
            Regex r3 = new Regex(@"^...80008221", RegexOptions.Compiled);
            Regex r2 = new Regex(@"^...8311", RegexOptions.Compiled);

            bool openEntryExtraction = false;

            foreach (var line in lines)
            {
                if (r1.IsMatch(line.Trim()))
                    openEntryExtraction = true;

                if (r3.IsMatch(line.Trim()))
                    openEntryExtraction = false;

                if (openEntryExtraction)
                {
                    var cleanedLine = line;
                    // In 8311 lines each '/' becomes '_', as does the literal two-character
                    // sequence of a backslash followed by a dot.
                    if (r2.IsMatch(line.Trim()))
                    {
                        cleanedLine = cleanedLine.Replace("/", "_");
                        cleanedLine = cleanedLine.Replace("\\.", "_");

                        ldtBody.AppendFormat("{0}\n", cleanedLine);
                        continue;
                    }

                    ldtBody.AppendFormat("{0}\n", line);
                }
            }

            return ldtBody.ToString();
        }

        /// <summary>
        /// Copies lines up to the first record start. A file with no record start yields its whole
        /// content as the header.
        /// </summary>
        private string GetLldtHeader(string content)
        {
            StringBuilder header = new StringBuilder();
            var lines = content.Split(new[] { '\n' });
            Regex r1 = new Regex(@"^...8000820[123]", RegexOptions.Compiled);

            foreach (var line in lines)
            {
                if (r1.IsMatch(line.Trim()))
                    break;
                header.Append(line + "\n");
            }

            return header.ToString();
        }
    }
}
