/*
 * Runs while inbox.dlx exists, but does not import it. It removes every existing inbox row through
 * InboxStorage and then renames the file, which makes UpdateConditions false. The backup is
 * inbox.dlx_bak, or that name with the current tick count appended when the backup already exists.
 * When the file is missing it logs an error and returns false.
 */
using System;
using System.IO;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Storages;

namespace Messenger.UpdateScripts
{
    internal class UpdateInboxStorage2SqlLite : AUpdateScript
    {
        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("check if inbox storage file exists");
            string path;
            // path is assigned inside the condition so that it is also set for the log message
            // when the file is missing.
            if (File.Exists((path = MDirectories.Data + "\\inbox.dlx")))
            {
                WriteUpdateLog("clean the old database entries");

                // Each row is removed through InboxStorage.Instance instead of directly from the
                // table.
                foreach (var item in TableInbox.SelectAll())
                {
                    WriteUpdateLog("remove item with FileName='" + item.FileName + "'");
                    InboxStorage.Instance.RemoveInboxItem(item);

                }
                WriteUpdateLog("old storages can't be loaded anymore, sorry");

                WriteUpdateLog("Move the inbox storage file (" + path + ")");
                if (!File.Exists(path + "_bak"))
                {
                    File.Move(path, path + "_bak");
                }
                else
                {
                    File.Move(path, path + "_bak_" + DateTime.Now.Ticks);
                }
                return true;

            }
            // Reached only when the file is absent; nothing is removed or moved in that case.
            WriteUpdateLog("inbox storage file " + path + " didn't exists. SOMETHING WENT WRONG");
            return false;
        }

        public override bool UpdateConditions()
        {
            return File.Exists(MDirectories.Data + "\\inbox.dlx");
        }

        public override string GetScriptDescription()
        {
            return "Postfach in Datenbank importieren";
        }
    }
}
