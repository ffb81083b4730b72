/*
 * Uploads an outbound file over HTTP with Rpc.HttpUpload. A reply of "Upload denied" or one
 * starting with "401:" is turned into an exception, so refusals take the same path as transport
 * errors: they are logged and the file goes to the temporary export queue. Only a successful
 * upload deletes the queue entry.
 */
using System;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Http;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;

namespace ValteTra.Core.MessageProcessor.Export
{
    public class HttpExport : AExport
    {
        public override string GetMessageProcessorExportWay() => EnumMessageProcessorExportModule.Http.ToString();

        public override EnumExportReturnStatus Execute(DlLizenz lizenz, DlAppConfig configuration, BaseInOutboundItem outboundItem, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            try
            {
                string result = Rpc.HttpUpload(lizenz, configuration, filelist, outboundItem);
                if (result.Trim() == "Upload denied" || result.Trim().StartsWith("401:"))
                    throw new Exception(result);
                LogSingleton.Instance.Debug(result, LogModule.MsgProc);
                DeleteFileFromTmpExportQue(tmpExportQueArgument);
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error("HTTP-Upload-Error: file=" + filelist.name + ", comming from inbound=" + outboundItem.InboundName + "\r\n" + ex.Message, LogModule.MsgProc);
                // The status comes from MoveToTmpExportQue instead of being Failed.
                return this.MoveToTmpExportQue(outboundItem, filelist, tmpExportQueArgument, "");
            }

            return EnumExportReturnStatus.Success;
        }
    }
}
