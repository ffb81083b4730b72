/*
 * Base class for export steps. Subclasses implement Execute and name their export way, and use the
 * protected helpers to park a file list in the temporary export queue, remove a queued file after
 * a retry, or PGP-encrypt content. The flag tmpExportQueArgument.ExecuteTmpExportQue marks a call
 * coming from a queue retry. When it is set, parking is skipped and deletion runs; otherwise
 * parking writes a serialized file and deletion does nothing.
 */
using System;
using System.IO;
using System.Management;
using System.Text;
using ValteTra.Core;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using Messenger.Core.Security.PGP;

namespace ValteTra.Core.MessageProcessor.Export
{
    public abstract class AExport
    {
        public abstract EnumExportReturnStatus Execute(DlLizenz lizenz, DlAppConfig configuration, BaseInOutboundItem exportItem, IFileList filelist,
            TmpExportQueArgument tmpExportQueArgument);

        public abstract string GetMessageProcessorExportWay();

        protected EnumExportReturnStatus MoveToTmpExportQue(BaseInOutboundItem outboundItem,IFileList filelist, TmpExportQueArgument tmpExportQueArgument, string additionalInfo = "")
        {
            // On a queue retry the file is already queued, so it is not written again and the
            // caller gets StayInTmpexportQue.
            if (tmpExportQueArgument.ExecuteTmpExportQue)
                return EnumExportReturnStatus.StayInTmpexportQue;
            try
            {
                LogSingleton.Instance.Debug(string.Format("{1}move file '{0}' to temporary export que.\r\ntry to resend next time", filelist.name, (!string.IsNullOrEmpty(additionalInfo) ? additionalInfo + "\r\n" : "") ));
                if (!Directory.Exists(MDirectories.TmpExportQue))
                {
                    Directory.CreateDirectory(MDirectories.TmpExportQue);
                }
                string filename = Path.GetFileName(filelist.name);
                // The name embeds the outbound item Id and the current ticks plus one between ###
                // markers, e.g. OutExp###42###638000000000000001###.dls.
                string quefile = $@"OutExp###{outboundItem.Id}###{DateTime.Now.Ticks + 1}###.dls";
                
                Serializer.SerializeObject(MDirectories.TmpExportQue + "/" + quefile, filelist);
                return EnumExportReturnStatus.MoveToTmpexportQue;
            }
            catch (Exception exp)
            {
                // Any failure here, including creating the directory or serializing, maps to
                // Failed rather than throwing.
                LogSingleton.Instance.Error("can't move file to export que:\n" + exp.StackTrace);
                return EnumExportReturnStatus.Failed;
            }
        }

        protected bool DeleteFileFromTmpExportQue(TmpExportQueArgument tmpExportQueArgument)
        {
            // Outside a queue retry there is no queue file to remove, so success is reported.
            if (!tmpExportQueArgument.ExecuteTmpExportQue)
                return true;
            try
            {
                LogSingleton.Instance.Debug("delete file '" + tmpExportQueArgument.TmpExportQueFileName + "' from tmp export que");
                File.Delete(tmpExportQueArgument.TmpExportQueFileName);
                return true;
            }
            catch (Exception exp)
            {
                LogSingleton.Instance.Error("can't delete file '" + tmpExportQueArgument.TmpExportQueFileName + "' from export que:\n" + exp.StackTrace);
                return false;
            }
        }

        protected IFileList EncryptFileListItem(string keyname, IFileList item)
        {
            // An empty key name means no encryption: the item comes back unchanged and
            // cryptedContent is left as it was.
            if (string.IsNullOrEmpty(keyname))
                return item;
            string path = MDirectories.TmpCrypt + "/" + Path.GetFileName(item.name);
            AGpgHandle gp = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
            // The content round-trips through a temp file in TmpCrypt. After WriteFile, the same
            // path is read back as the crypted text and then deleted; exceptions propagate to the
            // caller.
            File.WriteAllText(path, item.content, Encoding.Default);
            gp.WriteFile(keyname, path);
            item.cryptedContent = File.ReadAllText(path, Encoding.Default);
            File.Delete(path);
            return item;
        }
    }
}
