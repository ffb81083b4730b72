/*
 * Runs a format-specific handler on one downloaded file, then finishes the result. When the
 * inbound has its inbox enabled, the parsed file list is stored as a serialized .dls file under a
 * per-day data folder, and the inbox item is pointed at that file. Finally MpExport receives the
 * item and the result for outbound delivery. Subscribers to OnOutboundStatusChanged are forwarded
 * to that export handler. A HandleFile result without a FileListItem ends processing with no
 * storage and no export.
 */
using System;
using System.IO;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Security;
using ValteTra.Core.Storages;
using PgpHandleFactory = Messenger.Core.Security.PGP.PgpHandleFactory;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public abstract class AbstractFileHandler
    {
        /// <summary>
        /// Attached to each MpExport created in HandleOutbound; handlers built by
        /// FileHandlerFactory.Create receive the caller's status callback here.
        /// </summary>
        public event EventHandler<HandleBackgroundWorkEventArgs> OnOutboundStatusChanged;

        public AbstractFileHandlerArgument Execute(DlLizenz lizenz, DlAppConfig configuration, string filename, BaseInOutboundItem item)
        {
            var result = HandleFile(filename, item);

            if (result.FileListItem == null)
                return result;

            if (result.InboxItem != null && item.FillInboxBool)
            {
                result.InboxItem = CreateInboxItemAndSaveFileListItem(result.InboxItem, result.FileListItem, item);
            }

            // With the inbox disabled, the handler's inbox item is dropped so callers add nothing
            // to the inbox, while export still runs below.
            if (!item.FillInboxBool)
                result.InboxItem = null;

            HandleOutbound(lizenz, configuration, item, result);

            return result;
        }

        protected abstract AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item);

        protected string DecryptFile(string keyname, string filename)
        {
            return DecryptFile(keyname, filename, false);
        }

        protected string DecryptFile(string keyname, string filename, bool debug)
        {
            var content = "";

            // A null keyname throws here; an empty one skips reading and returns the empty string.
            if (keyname.Length <= 0) return content;

            // The returned text is the file read as-is; the PGP handle below is given the key name
            // and the path.
            content = File.ReadAllText(filename);

            var pgp = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);

            LogSingleton.Instance.Debug("Decrypt with '" + keyname + "'", LogModule.MsgProc);
            pgp.ReadFile(keyname, filename);

            return content;
        }

        private void HandleOutbound(DlLizenz lizenz, DlAppConfig configuration, BaseInOutboundItem inboundItem, AbstractFileHandlerArgument fileHandlerArgument)
        {
            var outboundHandler = new MpExport(configuration, lizenz);
            outboundHandler.OnStatusChanged += OnOutboundStatusChanged;

            outboundHandler.HandleExport(inboundItem, fileHandlerArgument);
        }

        private static InboxItem CreateInboxItemAndSaveFileListItem(InboxItem ibi, IFileList fl, BaseInOutboundItem inbound)
        {
            // The name joins hour, minute, millisecond and a random number below 10000 without
            // padding, e.g. 14:05 with 37 ms and 812 gives 14537812.dls; on a clash it waits 1 ms
            // and draws once more without checking again.
            var pathToSafe = DirectoryTools.CreateDir_DayOfMonth(StartupPathFromRegistry.StartupPath + "/data");
            var random = new Random();
            var datafile = string.Format(@"{0}/{1}{2}{3}{4}.dls", pathToSafe, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Millisecond, random.Next(10000));
            if (File.Exists(datafile))
            {
                System.Threading.Thread.Sleep(1);
                datafile = string.Format(@"{0}/{1}{2}{3}{4}.dls", pathToSafe, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Millisecond, random.Next(10000));
            }
            LogSingleton.Instance.Debug("Save : " + datafile, LogModule.MsgProc);

            // Only the bare file name is kept in the serialized list and then copied to
            // FileNameOrigin.
            fl.name = Path.GetFileName(fl.name);

            Serializer.SerializeObject(datafile, fl);

            return CreateInboxItem(ibi, fl, inbound, datafile);
        }

        private static InboxItem CreateInboxItem(InboxItem ibi, IFileList fl, BaseInOutboundItem inbound, string filename)
        {
            ibi.FileName = filename;
            ibi.FileNameOrigin = fl.name;
            ibi.InboundName = inbound.Name;
            return ibi;
        }
    }
}
