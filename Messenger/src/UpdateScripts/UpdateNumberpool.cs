/*
 * Creates the OUTBOUNDID number pool, and runs only while TableNumberpool has no pool with that
 * name.
 */
using ValteTra.Core.BusinessLayer;

namespace Messenger.UpdateScripts
{
    public class UpdateNumberpool : AUpdateScript
    {
        protected override bool ExecuteUpdate()
        {
            TableNumberpool.Insert("OUTBOUNDID", 100000, 199999, 100000);
            WriteUpdateLog("create Numberpool for OUTBOUNDID");
            return true;
        }

        public override bool UpdateConditions()
        {
            // Null means the pool does not exist yet; after the insert this returns non-null, so
            // the script runs only once. UpdateUniqueOutboundNames takes its names from this pool.
            return TableNumberpool.SelectByName("OUTBOUNDID") == null;
        }

        public override string GetScriptDescription()
        {
            return "Export Nummernkreis erstellen";
        }
    }
}
