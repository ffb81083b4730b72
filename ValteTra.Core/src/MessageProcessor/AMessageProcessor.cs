/*
 * Base class for the message processors: it keeps the processor type, the app configuration and
 * the licence data passed in by the derived constructor, and offers helpers used while handling
 * one inbound or outbound item. ExecuteBatch first runs the item's own batch definition from the
 * inbound batch folder, writing a template when none exists. It then runs the folder-wide
 * directory.xml definition. CreateValidDirectoryName maps an item name to a folder under the
 * temporary queue, and EnsureSubFolder uses that folder and creates its error subfolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;

namespace ValteTra.Core.MessageProcessor
{
    public abstract class AMessageProcessor
    {
        protected AMessageProcessor(MessageProcessorType type, DlAppConfig configuration, DlLizenz lizenz)
        {
            ProcessorType = type;
            Configuration = configuration;
            Lizenz = lizenz;
        }

        protected MessageProcessorType ProcessorType { get; }
        protected DlAppConfig Configuration { get; set; }
        protected DlLizenz Lizenz { get; set; }
        /// <summary>
        /// Forwards to the shared log singleton, with the global module and empty import and export
        /// names as defaults.
        /// </summary>
        protected void Info(string msg, LogModule modul = LogModule.Global, string import = "", string export = "")
        {
            LogSingleton.Instance.Info(msg, modul, import, export);
        }

        protected void ExecuteBatch(BaseInOutboundItem item)
        {
            //execute all given batch.exe files
            string batchfile = MDirectories.BatchInbound + "\\" + item.Name + "_batch.xml";
            // A missing per-item definition is not an error: an empty template is written in its
            // place so it can be filled in, and nothing runs for this item on that call.
            if (File.Exists(batchfile))
            {
                BatchInbound batch = BatchInbound.Load(batchfile);
                if(batch?.Application!=null)
                foreach (BiApplication app in batch.Application)
                {
                    // No item and no file name are passed, so only %install is substituted in
                    // these arguments.
                    app.Execute(null, null);
                }
            }
            else
            {
                //create a standard batch xml in .../messenger/batch/
                BatchInbound dummy = new BatchInbound();
                dummy.Save(batchfile, "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
                LogSingleton.Instance.Info("NO inbound batch file found for Inbound " + item.Name + "\r\ncreating one", LogModule.MsgProc);
            }

            //execute also general given batch files for the directory
            batchfile = MDirectories.BatchInbound + "\\directory.xml";
            // The directory-wide definition runs only for items that have a path, and that path is
            // passed as the file name, so %f in its arguments becomes the item's path.
            if (string.IsNullOrEmpty(item.Path) || !File.Exists(batchfile))
                return;

            BatchInbound dirbatch = BatchInbound.Load(batchfile);
            if (dirbatch?.Application == null)
                return;

            foreach (BiApplication app in dirbatch.Application)
            {
                app.Execute(null, item.Path);
            }
        }

        protected string EnsureSubFolder(BaseInOutboundItem item)
        {
            string destDir= Path.Combine(CreateValidDirectoryName(item));
            string errdir = Path.Combine(destDir, MDirectories.NameForErrorFolder);
            // Directory.CreateDirectory also creates missing parent folders, so creating the error
            // folder makes the item folder exist as well.
            if (!Directory.Exists(errdir))
            {
                Directory.CreateDirectory(errdir);
            }
            return destDir;
        }

        protected string CreateValidDirectoryName(BaseInOutboundItem item)
        {
            string name = item.Name;

            // Every invalid path character, and then every space, becomes '_'; the name 'Lab In 1'
            // yields the folder Lab_In_1 under the temporary queue.
            name = Path.GetInvalidPathChars()
               .Aggregate(name, (current, c) => current.Replace(c, '_'));

            name = name.Replace(' ', '_');

            return Path.Combine(MDirectories.TmpQue, name); //always in tmpque
        }

        protected class ProcessFilesResult
        {
            /// <summary>
            /// Count is derived from the collected inbox items, while Errors is a separate counter
            /// that the caller sets.
            /// </summary>
            public int Count
            {
                get { return InboxItems.Count; }
            }

            public long Errors { get; set; }

            public List<InboxItem> InboxItems { get; } = new List<InboxItem>();
        }
    }
}
