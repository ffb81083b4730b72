/*
 * Moves the settings from appconfig.xml in the data directory into the database under the
 * workstation name "MASTER", then renames the file with a "_bak" suffix. Because UpdateConditions
 * only checks whether the file exists, the rename keeps the import from being reported as pending
 * again.
 */
using System.IO;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;

namespace Messenger.UpdateScripts
{
    public class UpdateDlAppConfig2Database : AUpdateScript
    {
        private readonly string _storagefile = MDirectories.Data + "\\appconfig.xml";

        protected override bool ExecuteUpdate()
        {
            WriteUpdateLog("load file " + _storagefile);
            var cfg = DlAppConfig.LoadFromFile(_storagefile, "MASTER");

            WriteUpdateLog("store config in database");
            cfg.Save("MASTER");

            WriteUpdateLog("move file '" + _storagefile + "' to '" + _storagefile + "_bak'");
            // File.Move throws if a file named appconfig.xml_bak already exists, which makes this
            // method end with an exception instead of returning true.
            File.Move(_storagefile, _storagefile + "_bak");

            return true;
        }

        public override bool UpdateConditions()
        {
            return File.Exists(_storagefile);
        }

        public override string GetScriptDescription()
        {
            return "Konfigurationsdatei in Datenbank importieren";
        }
    }
}
