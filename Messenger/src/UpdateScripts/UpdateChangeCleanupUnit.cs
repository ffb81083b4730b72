using System;
using System.Linq;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Constants;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// Writes the inbox clean-up unit under the name of ClearInboxUnits.Units (e.g. "DAYS" or "0"
    /// becomes "Days").
    /// </summary>
    public class UpdateChangeCleanupUnit : AUpdateScript
    {
        public override string GetScriptDescription()
        {
            return "Einheit für Postfach aufräumen anpassen";
        }

        protected override bool ExecuteUpdate()
        {
            var existingUnits = TableConfiguration.Select("DELETE_INBOXFILES_AFTER_UNIT", "MASTER").First();
            var newUnits = (ValteTra.Core.Configuration.ConfigurationItem) existingUnits.Clone();
            newUnits.Value = Enum.TryParse(existingUnits.Value, true, out ClearInboxUnits.Units unit)
                ? unit.ToString()
                : ClearInboxUnits.Units.Days.ToString();

            WriteUpdateLog("change DELETE_INBOXFILES_AFTER_UNIT from '" + existingUnits.Value + "' to '" + newUnits.Value + "'");
            TableConfiguration.Update(newUnits, existingUnits);
            return true;
        }

        public override bool UpdateConditions()
        {
            var existingUnits = TableConfiguration.Select("DELETE_INBOXFILES_AFTER_UNIT", "MASTER").FirstOrDefault();
            return existingUnits != null && !Enum.GetNames(typeof(ClearInboxUnits.Units)).Contains(existingUnits.Value);
        }
    }
}
