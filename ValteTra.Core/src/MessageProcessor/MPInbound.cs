/*
 * Runs the configured inbounds. Each is fetched into its own subfolder of the temp queue by the
 * import module named by its Way. The files there are handed to the handler chosen by
 * FileHandlerFactory, and the resulting inbox items are gathered for the caller. Each run records
 * a status row per inbound with the file count and any error. The constructor prepares the temp
 * queue and drops subfolders that match no current inbound.
 */
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.MessageProcessor.Import;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValteTra.Core.Http;
using ValteTra.Core.MessageProcessor.FileHandler;
using ValteTra.Core.Security;
using ValteTra.Core.StatusInformation;
using Extensions = ValteTra.Core.Extensions;

namespace ValteTra.Core.MessageProcessor
{
    public class MpInbound : AMessageProcessor
    {
        /// <summary>
        /// Keyed by an inbound's parsed Way; a valid Way without an entry here yields no import.
        /// </summary>
        private readonly Dictionary<EnumMessageProcessorImportModule, IImport> _importModules;
        private readonly EventHandler<HandleBackgroundWorkEventArgs> _onStatusChanged;
        private readonly bool _executedByCrontab;

        public MpInbound(DlAppConfig configuration, DlLizenz lizenz, bool executedByCrontab, EventHandler<HandleBackgroundWorkEventArgs> onStatusChanged) :
            base(MessageProcessorType.Import, configuration, lizenz)
        {
            Configuration = configuration;
            _executedByCrontab = executedByCrontab;

            if (onStatusChanged != null) _onStatusChanged = onStatusChanged;

            // The queue folder is created before cleanup so that listing its subfolders cannot
            // fail for a missing folder.
            if (!Directory.Exists(MDirectories.TmpQue)) Directory.CreateDirectory(MDirectories.TmpQue);
            CleanupFolder();

            _importModules = new Dictionary<EnumMessageProcessorImportModule, IImport>
            {
                {EnumMessageProcessorImportModule.Path, new FileImport()},
                {EnumMessageProcessorImportModule.Http, new HttpImport()},
                {EnumMessageProcessorImportModule.Email, new EmailImport()},
            };
        }

        private void CleanupFolder()
        {
            try
            {
                var inbounds = TableInbound.SelectAll().ToList();

                var dirsInTmpQue = Directory.GetDirectories(MDirectories.TmpQue);

                foreach (var dir in dirsInTmpQue)
                {
                    // A subfolder survives only if some inbound maps to exactly that path.
                    // Directory.Delete without recursion throws on a non-empty folder; the catch
                    // turns this into a debug line, which also ends the scan of the remaining
                    // folders.
                    if (inbounds.All(x => CreateValidDirectoryName(x) != dir))
                        Directory.Delete(dir);
                }
            }
            catch (Exception)
            {
                LogSingleton.Instance.Debug("do not empty tmpque folder that contain files", LogModule.MsgProc);
            }
        }

        public IEnumerable<InboxItem> Execute()
        {
            MpExport.HandleTmpExportQue(Configuration, Lizenz);

            var result = new List<InboxItem>();

            foreach (var item in TableInbound.SelectAll<InboundItem>())
            {
                // Scheduled runs skip inbounds marked for manual fetching only.
                if (_executedByCrontab && item.OnlyManually.AsBool()) continue;

                // Without inbox or outbound there is no destination for the data, so the inbound
                // is skipped and noted.
                if (!item.FillInbox.AsBool() && !item.HasOutbound())
                {
                    item.Info($"do not fetch any data for inbound {item.Name}{Environment.NewLine}inbox isn't activated and we have no outbound connected to this inbound");
                    continue;
                }

                result.AddRange(ExecuteInbound(item).InboxItems);
            }

            return result;
        }

        private static string GenInboundStatusMessage(DateTime time, ProcessFilesResult result)
        {
            // The file count is pluralized by Extensions.PluralizeFormat and the time uses the
            // current culture; the error part appears only when Errors is above zero.
            return "Letzte Anfrage: " + time + " (" + Extensions.PluralizeFormat("{0} Datei", "en", result.Count) + " " +
                   (result.Errors > 0 ? $"{result.Errors} davon fehlerhaft" : "") + ")";
        }

        private ProcessFilesResult ExecuteInbound(BaseInOutboundItem item)
        {
            ProcessFilesResult result = new ProcessFilesResult();

            try
            {
                var tmpPath = EnsureSubFolder(item);

                ExecuteBatch(item);

                // Way is parsed case-insensitively; an unknown value throws and is recorded as
                // this inbound's error status.
                var importMod = (EnumMessageProcessorImportModule)Enum.Parse(typeof(EnumMessageProcessorImportModule), item.Way, true);

                _importModules.TryGetValue(importMod, out var import);

                // With no module or a false return, no files are processed and no status is
                // written.
                if (import != null && import.Execute(Configuration, item, tmpPath))
                {
                    result = ProcessDownloadedFiles(item, tmpPath);
                    UpdateInboundStatus(item, result);
                }
            }
            catch (Exception ex)
            {
                var message = $"error while running import {item.Description}" + Environment.NewLine + ex.Message;
                LogSingleton.Instance.Error(message, LogModule.MsgProc);
                LogSingleton.Instance.Error(ex.StackTrace, LogModule.MsgProc);

                // The status keeps whatever result was set before the error, together with the
                // message.
                UpdateInboundStatus(item, result, message);
            }

            return result;
        }

        /// <summary>
        /// HasError follows from a non-empty message, so calls without one write a status without
        /// error.
        /// </summary>
        private static void UpdateInboundStatus(BaseInOutboundItem item, ProcessFilesResult result, string errorMessage = "")
        {
            TableStatus.InsertOrUpdate(new StatusItem
            {
                Type = StatusType.InboundLastCall,
                ItemId = item.Name,
                Message = GenInboundStatusMessage(DateTime.Now, result),
                FileCounter = result.Count,
                LastError = errorMessage,
                HasError = errorMessage != ""
            });
        }

        private ProcessFilesResult ProcessDownloadedFiles(BaseInOutboundItem item, string tmpPath)
        {
            var result = new ProcessFilesResult();

            if (!Directory.Exists(tmpPath)) return result;

            // Uses the same filter as FileImport: all files when Extesion is blank, otherwise the
            // extension with a leading "*", searched in tmpPath only.
            var files = item.Extesion.IsNullOrWhiteSpace() ? Directory.GetFiles(tmpPath) : Directory.GetFiles(tmpPath, item.Extesion.StartsWith("*") ? item.Extesion : "*" + item.Extesion, SearchOption.TopDirectoryOnly);

            foreach (var filename in files)
            {
                if (filename.Length == 0) continue;

                var fileHasError = false;

                try
                {
                    LogSingleton.Instance.Debug($"Process downloaded file: {filename}", LogModule.MsgProc, item.Name);

                    // Empty files are left in tmpPath and met again on the next run.
                    if (filename.FileSize() > 0)
                    {
                        // A handler that catches its own errors returns an empty argument; the
                        // file then counts as processed and is deleted below.
                        var handlerArgument = FileHandlerFactory.Create(filename, _onStatusChanged).Execute(Lizenz, Configuration, filename, item);

                        if (handlerArgument.InboxItem != null)
                            result.InboxItems.Add(handlerArgument.InboxItem);

                        File.Delete(filename);
                    }
                    else LogSingleton.Instance.Debug($"{filename} size = 0, step over it", LogModule.MsgProc, item.Name);
                }
                catch (Exception ex)
                {
                    fileHasError = true;

                    // Only exceptions that escape the handler raise Errors.
                    result.Errors++;

                    LogSingleton.Instance.Error($"error processing file '{filename}'", ex, LogModule.MsgProc, item.Name);
                }

                if (fileHasError && File.Exists(filename))
                {
                    try
                    {
                        // The error copy gets the tick count appended, e.g. "a.ldt" with ticks 123
                        // becomes "a-123.ldt" in the error subfolder. If the move fails, e.g. when
                        // that folder is missing, the file stays in tmpPath and only a log line is
                        // written.
                        var error = Path.Combine(tmpPath, MDirectories.NameForErrorFolder, $"{Path.GetFileNameWithoutExtension(filename)}-{DateTime.Now.Ticks}{Path.GetExtension(filename)}");

                        LogSingleton.Instance.Debug($"error processing file '{filename}', move to '{error}'", LogModule.MsgProc, item.Name);

                        File.Move(filename, error);
                    }
                    catch (Exception ex)
                    {
                        LogSingleton.Instance.Error($"unrecoverable error occured", ex, LogModule.MsgProc, item.Name);
                    }
                }
            }

            return result;
        }
    }
}
