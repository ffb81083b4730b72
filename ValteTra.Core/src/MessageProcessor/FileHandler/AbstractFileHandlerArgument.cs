/*
 * Result of a file handler: the parsed file list, the optional inbox entry, and a list of
 * outbounds that starts empty.
 */
using ValteTra.Core.FileTypes;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using System.Collections.Generic;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public class AbstractFileHandlerArgument
    {
        public InboxItem InboxItem;
        public IFileList FileListItem;
        public List<BaseInOutboundItem> UsedOutbounds = new List<BaseInOutboundItem>();
    }
}
