/*
 * Runs whenever the temporary export queue directory holds at least one file; ExecuteUpdate
 * changes nothing and returns true.
 */
using System.IO;
using ValteTra.Core.Common;

namespace Messenger.UpdateScripts
{
    public class UpdateTmpQue : AUpdateScript
    {
        protected override bool ExecuteUpdate()
        {
            return true;
        }

        /// <summary>
        /// Counts only files at the top level of the directory; GetFiles throws
        /// DirectoryNotFoundException if the directory is missing.
        /// </summary>
        public override bool UpdateConditions()
        {
            //if there is at least one file unprocessed
            return Directory.GetFiles(MDirectories.TmpExportQue).Length > 0;
        }

        public override string GetScriptDescription()
        {
            return "Temporäre Warteschlange aktualisieren";
        }
    }
}
