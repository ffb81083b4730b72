/*
 * Lists, counts and deletes the files queued for one outbound in the temporary export queue,
 * matching names of the form OutExp###id###*###.dls. The constructor creates the queue folder, so
 * later enumerations find it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Processing;

namespace ValteTra.Core.MessageProcessor
{
    public class MpExportQue
    {
        public MpExportQue()
        {
            if (!Directory.Exists(MDirectories.TmpExportQue))
            {
                Directory.CreateDirectory(MDirectories.TmpExportQue);
            }
        }

        /// <summary>
        /// For outbound 12 the pattern is OutExp###12###*###.dls.
        /// </summary>
        private string GetSearchPattern(BaseInOutboundItem outboundItem)
        {
            return string.Format("OutExp###{0}###*###.dls", outboundItem.Id);             
        }

        public IEnumerable<IFileList> GetFileObjects(BaseInOutboundItem outboundItem)
        {
            // ToList loads every matching file at call time, whereas GetFiles enumerates lazily as
            // the caller iterates.
            return Directory.EnumerateFiles(MDirectories.TmpExportQue, GetSearchPattern(outboundItem)).Select(FileList.Load).Cast<IFileList>().ToList();
        }

        public IEnumerable<string> GetFiles(BaseInOutboundItem outboundItem)
        {
            return Directory.EnumerateFiles(MDirectories.TmpExportQue, GetSearchPattern(outboundItem));
        }

        public bool HasFiles(BaseInOutboundItem outboundItem)
        {
            return Directory.EnumerateFiles(MDirectories.TmpExportQue, GetSearchPattern(outboundItem)).Any();
        }

        public int GetFileCount(BaseInOutboundItem outboundItem)
        {
            return Directory.EnumerateFiles(MDirectories.TmpExportQue, GetSearchPattern(outboundItem)).Count();
        }

        /// <summary>
        /// Deletes the files one at a time and returns false at the first failure; files deleted
        /// before that failure stay deleted.
        /// </summary>
        public bool DeleteAll( BaseInOutboundItem outboundItem)
        {
            try
            {
                foreach (string file in GetFiles(outboundItem))
                {
                    File.Delete(file);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

    }

    
}
