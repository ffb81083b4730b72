/*
 * Forwards a received file to every outbound configured for its inbound. HandleExport gathers the
 * outbounds bound to the inbound by name and those bound to '*', and runs each outbound's batch
 * definition. It then applies the sender and ward filter, raises a status event and hands the file
 * to the exporter that Create picks from the outbound's Way. HandleTmpExportQue replays files left
 * in the temporary export queue, recovering the outbound id from each file name.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using ValteTra.Core.Common;
using ValteTra.Core.Storages;
using ValteTra.Core.Logging;
using ValteTra.Core.FileTypes;
using ValteTra.Core.MessageProcessor.Export;
using ValteTra.Core.MessageProcessor.FileHandler;
using ValteTra.Core.Processing;
using Messenger.Core.Security.PGP;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.PdfConverter;
using Messenger.Api.Interfaces;

namespace ValteTra.Core.MessageProcessor
{
    public class MpExport : AMessageProcessor
    {
        public MpExport(DlAppConfig configuration, DlLizenz lizenz)
            : base(MessageProcessorType.Export, configuration, lizenz)
        {
        }

        /// <summary>
        /// Builds one exporter of each kind on every call and returns the one matching Way, which
        /// is parsed without regard to case, so 'path' and 'Path' both give FileExport. A Way that
        /// names no enum member makes Enum.Parse throw ArgumentException.
        /// </summary>
        public static AExport Create(BaseInOutboundItem outboundItem)
        {
            Dictionary<EnumMessageProcessorExportModule, AExport> list = new Dictionary<EnumMessageProcessorExportModule, AExport>();
            list.Add(EnumMessageProcessorExportModule.Path, new FileExport());
            list.Add(EnumMessageProcessorExportModule.Http, new HttpExport());
            list.Add(EnumMessageProcessorExportModule.Email, new EmailExport());
            list.Add(EnumMessageProcessorExportModule.Printer, new PrinterExport());

            EnumMessageProcessorExportModule exportModuleWay = (EnumMessageProcessorExportModule)Enum.Parse(typeof(EnumMessageProcessorExportModule), outboundItem.Way, true);
            return list[exportModuleWay];
        }

        /// <summary>
        /// Returns true when the outbound must be skipped for this file. Only DL-Webserver and
        /// DL-Webserver-Mobile outbounds filter, and a mobile outbound whose institute is '*'
        /// accepts every sender. Otherwise the file is skipped when the trimmed institute differs
        /// from the sender, or when the ward differs and the outbound ward is not '*', since
        /// &amp;&amp; binds tighter than ||. Example: institute A with ward '*' lets sender A pass
        /// and skips sender B.
        /// </summary>
        private static bool CheckForContinue(IFileList filelist, BaseInOutboundItem outboundItem)
        {
            if (outboundItem.MessageTyp == "DL-Webserver-Mobile") //this outbound will accept all "sender"
                if (outboundItem.Institute.Trim() == "*")
                {
                    return false;
                }

            bool dlwebservermobile_auftrag_with_sender = outboundItem.MessageTyp == "DL-Webserver-Mobile" &&
                                                         (outboundItem.Institute.Trim() != filelist.Sender.Trim() ||
                                                          outboundItem.Ward.Trim() != filelist.Ward.Trim() &&
                                                          outboundItem.Ward.Trim() != "*");

            bool dlwebserver_without_sender = outboundItem.MessageTyp == "DL-Webserver" &&
                                              (outboundItem.Institute.Trim() != filelist.Sender.Trim() ||
                                               outboundItem.Ward.Trim() != filelist.Ward.Trim() &&
                                               outboundItem.Ward.Trim() != "*");

            return (dlwebserver_without_sender || dlwebservermobile_auftrag_with_sender);
        }

        public event EventHandler<HandleBackgroundWorkEventArgs> OnStatusChanged;

        private void NotifyOnStatusChanged(HandleBackgroundWorkEventArgs argument)
        {
            OnStatusChanged?.Invoke(this, argument);
        }

        /// <summary>
        /// Queue file names have the form OutExp###id###...###.dls, so splitting on ### puts the id
        /// at index 1; OutExp###12###x###.dls gives 12. A name without a numeric second part makes
        /// int.Parse throw. Files whose outbound no longer exists stay in the queue, and the method
        /// returns true whenever the loop completes.
        /// </summary>
        public static bool HandleTmpExportQue(DlAppConfig configuration, DlLizenz lizenz)
        {
            if (!Directory.Exists(MDirectories.TmpExportQue))
                return true;

            foreach (string file in Directory.GetFiles(MDirectories.TmpExportQue))
            {
                IFileList fileitem = FileList.Load(file);
                int outboundId = int.Parse(Path.GetFileName(file).Split(new[] { "###" }, StringSplitOptions.None)[1]);
                BaseInOutboundItem outboundItem = OutboundStorage.GetInstance().GetOutboundById(outboundId);

                if (outboundItem == null)
                    continue;

                // Unlike HandleExport, this call sets ExecuteTmpExportQue and passes the queued
                // file name, so the exporter is told which queued file it is handling.
                MpExport.Create(outboundItem).Execute(lizenz, configuration, outboundItem, fileitem, new TmpExportQueArgument() { ExecuteTmpExportQue = true, TmpExportQueFileName = file });
            }
            return true;
        }

        /// <summary>
        /// Returns false when at least one exporter reports Failed. Every outbound that passes the
        /// filters is added to UsedOutbounds before its export runs.
        /// </summary>
        public bool HandleExport(BaseInOutboundItem inboundItem, AbstractFileHandlerArgument fileHandlerArgument)
        {
            IFileList filelist = fileHandlerArgument.FileListItem;
            bool result = true;
            NotifyOnStatusChanged(HandleBackgroundWorkEventArgs.ReceiveFileEventArg(inboundItem, filelist, "--> process received file '" + Path.GetFileName(filelist.name) + "' via '" + inboundItem.Way + "' from '" + inboundItem.Path + inboundItem.Server + "'"));

            // The outbounds bound to this inbound come first, followed by those bound to '*',
            // which apply to every inbound.
            IEnumerable<OutboundItem> outboundsInbFiter = TableOutbound.SelectByInboundName(inboundItem.Name);
            IEnumerable<OutboundItem> outboundsNoInbFilter = TableOutbound.SelectByInboundName("*");

            List<BaseInOutboundItem> all = new List<BaseInOutboundItem>();
            all.AddRange(outboundsInbFiter);
            all.AddRange(outboundsNoInbFilter);

            // The batch runs before the filters, so it executes for every gathered outbound,
            // including those skipped below.
            foreach (BaseInOutboundItem outboundItem in all)
            {
                //execute batch files, if exists
                ExecuteBatch(outboundItem, filelist);

                //apply filter for outbound
                if (CheckForContinue(filelist, outboundItem))
                    continue;

                // Keeps only outbounds bound to this inbound or to '*'.
                if (outboundItem.InboundName != inboundItem.Name && outboundItem.InboundName != "*")
                    continue;

                NotifyOnStatusChanged(HandleBackgroundWorkEventArgs.ForwardFileEventArg(inboundItem, outboundItem, filelist, "<-- export file from inbound '" + inboundItem.Name + "': '" + filelist.name + "' via '" + outboundItem.Way + "' to '" + outboundItem.Path + outboundItem.Server + "'"));
                fileHandlerArgument.UsedOutbounds.Add(outboundItem);

                // Queued outcomes count as success. result is false once any outbound failed, and
                // true if none ran.
                switch (MpExport.Create(outboundItem).Execute(Lizenz, Configuration, outboundItem, filelist, new TmpExportQueArgument() { ExecuteTmpExportQue = false, TmpExportQueFileName = "" }))
                {
                    case EnumExportReturnStatus.Success:
                    case EnumExportReturnStatus.MoveToTmpexportQue:
                    case EnumExportReturnStatus.StayInTmpexportQue:
                        break;
                    case EnumExportReturnStatus.Failed:
                        result = false;
                        break;
                }

            }
            return result;
        }

        /// <summary>
        /// Outbound batch definitions are looked up by outbound id, not by name. When a definition
        /// exists, the file content is written to the batch folder under its own file name. If the
        /// outbound has a key ring, the file is then passed through the PGP handle with it. Each
        /// application gets the file as %f and the outbound's path as %d, and the copy is deleted
        /// afterwards. A missing definition gets an empty template instead, and nothing runs.
        /// </summary>
        private static void ExecuteBatch(BaseInOutboundItem exportItem, IFileList filelist)
        {
            //execute all given batch.exe files
            string batchfile = $"{MDirectories.BatchOutbound}\\{exportItem.Id}_batch.xml";
            if (File.Exists(batchfile))
            {
                BatchInbound batch = BatchInbound.Load(batchfile);
                // An unreadable definition, or one without applications, returns before any copy
                // is written.
                if (batch?.Application == null)
                    return;

                //create file to execute
                var handle = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
                string copyFilePath = MDirectories.BatchOutbound; //never changing; batch uses this
                FileHandle.WriteFile(copyFilePath + "/" + Path.GetFileName(filelist.name), filelist.content, LogSingleton.Instance);
                if (exportItem.KeyRing.Length > 0)
                {
                    handle.WriteFile(exportItem.KeyRing, copyFilePath + "/" + Path.GetFileName(filelist.name));
                }
                foreach (BiApplication app in batch.Application)
                {
                    app.Execute(exportItem, copyFilePath + "/" + Path.GetFileName(filelist.name));
                }
                // Failures inside the applications are logged within Execute rather than thrown,
                // so the copy is still removed after they fail.
                File.Delete(copyFilePath + "/" + Path.GetFileName(filelist.name));

            }
            else
            {
                //create a standard batch xml in .../messenger/batch/
                BatchInbound dummy = new BatchInbound();
                dummy.Save(batchfile, "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
                LogSingleton.Instance.Info($"NO inbound batch file found for Outbound {exportItem.Id}\r\ncreating one", LogModule.MsgProc);
            }
        }
    }
}
