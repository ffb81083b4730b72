/*
 * Runs when two outbound rows share a Name, which UpdateConditions detects with a hashtable of
 * names already seen. ExecuteUpdate then gives every outbound row the next number from the
 * OUTBOUNDID pool, so it needs the pool created by UpdateNumberpool. A row whose Id matches more
 * than one row is logged as critical and keeps its name.
 */
using ValteTra.Core.BusinessLayer;
using System.Collections;
using System.Linq;

namespace Messenger.UpdateScripts
{
    public class UpdateUniqueOutboundNames : AUpdateScript
    {
        protected override bool ExecuteUpdate()
        {
            System.Console.WriteLine("update Items and set unique names");
            WriteUpdateLog("update items and set unique names");
            foreach (var item in TableOutbound.SelectAll())
            {
                // Ids shared by several rows are skipped; those rows keep their old name.
                if(TableOutbound.SelectByOutboundId(item.Id).Count() > 1)
                {
                    WriteUpdateLog($"CRITICAL: we have more then one outbound entry with the id '{item.Id}'");
                    continue;
                }
                var oldName = item.Name;
                // Every other row gets a new name, including rows whose name was already unique,
                // and each rename uses up one number from the pool.
                item.Name = TableNumberpool.GetNextId("OUTBOUNDID").ToString();
                WriteUpdateLog($"update outbound item with id {item.Id}");
                WriteUpdateLog("set name from '" + oldName + "' to '" + item.Name + "'");
                TableOutbound.UpdateById(item, item.Id);
            }


            return true;
        }

        public override bool UpdateConditions()
        {

            var outbounds = TableOutbound.SelectAll();
            var seenNames = new Hashtable();
            foreach (var outbound in outbounds)
            {
                // Hashtable.Add would throw on a duplicate key, so ContainsKey is checked first; a
                // null Name throws ArgumentNullException.
                if (!seenNames.ContainsKey(outbound.Name))
                {
                    seenNames.Add(outbound.Name, "1");
                }
                else
                {
                    // Returns at the first repeated name; the remaining rows are not checked.
                    return true;
                }
            }
            return false;
        }

        public override string GetScriptDescription()
        {
            return "erstelle eindeutige ID's für Ausgänge";
        }
    }
}
