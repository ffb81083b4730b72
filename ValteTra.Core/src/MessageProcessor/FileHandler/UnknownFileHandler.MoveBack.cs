/*
 * Logs the file as unknown, moves it into the inbound's folder under an "unknwonfile-" prefix, and
 * returns an empty argument, so Execute does no storage or export.
 */
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using System.IO;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    class UnknownFileHandler : AbstractFileHandler
    {
        protected override AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item)
        {
            LogSingleton.Instance.Info($"unknown format in DL file {filename}", LogModule.MsgProc);

            File.Move(filename, item.Path + "\\unknwonfile-" + Path.GetFileName(filename));

            return new AbstractFileHandlerArgument();
        }
    }
}
