/*
 * Reads an LDT file through Ldt into a file list holding its attachments, the header line plus the
 * Ldt text as content, and the path as name. It returns no inbox item, so only export follows in
 * Execute.
 */
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Processing;
using System;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    class LdtFileHandler : AbstractFileHandler
    {
        protected override AbstractFileHandlerArgument HandleFile(string filename, BaseInOutboundItem item)
        {
            IFileList fl = new FileList();
            var ldt = new Ldt(filename);

            // Takes the external order number from GetSbStrkz when the new list has none.
            if (fl.OrdernumberExtern == null || fl.OrdernumberExtern == "") fl.OrdernumberExtern = ldt.GetSbStrkz();

            var dictionary = ldt.toDictionary();

            fl.Attachments = ldt.GetFiles();

            fl.content = dictionary.ContainsKey("8502") ? dictionary["8502"].ToString() : "";

            fl.content = ldt.GetHeaderLine() + Environment.NewLine + ldt.tostring();

            fl.name = filename;

            return new AbstractFileHandlerArgument()
            {
                FileListItem = fl
            };
        }
    }
}
