/*
 * Turns on automatic inbox cleanup in the MASTER configuration when it is stored as "false", and
 * sets the cleanup to 14 days. Only the first row of each key is used. Each change is made by
 * cloning the row, setting the clone's Value and passing the clone and the original row to
 * TableConfiguration.Update.
 */
using System.Linq;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Constants;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// context: default value to clear inbox entries is 14 days
    /// enabled flag was not evaluated by earlier versions
    /// </summary>
    public class UpdateSetCleanupState : AUpdateScript
    {
        public override string GetScriptDescription()
        {
            return "Autom. Postfach aufräumen aktivieren";
        }

        protected override bool ExecuteUpdate()
        {
            var existingState = TableConfiguration.Select("DELETE_INBOXFILES_AUTOMATICALY", "MASTER").FirstOrDefault();
            var existingValue = TableConfiguration.Select("DELETE_INBOXFILES_AFTER_X", "MASTER").FirstOrDefault();
            var existingUnits = TableConfiguration.Select("DELETE_INBOXFILES_AFTER_UNIT", "MASTER").FirstOrDefault();

            // With no state row there is nothing to switch on; it still counts as success.
            if (existingState == null)
                return true;

            var newState = (ValteTra.Core.Configuration.ConfigurationItem) existingState.Clone();
            // true.ToString() gives "True", which the lowercase check in UpdateConditions no
            // longer treats as "false", so the script does not run again.
            newState.Value = true.ToString();

            TableConfiguration.Update(newState, existingState);
            
            var newValue = (ValteTra.Core.Configuration.ConfigurationItem) existingValue?.Clone();
            var newUnits = (ValteTra.Core.Configuration.ConfigurationItem) existingUnits?.Clone();

            // The value and units rows are handled separately; when the value row is missing, the
            // units row is still written back, with its Value unchanged.
            if (newValue != null)
            {
                newValue.Value = 14.ToString();

                if (newUnits != null)
                {
                    // Units are set to Days only together with the value, so 14 is always paired
                    // with Days.
                    newUnits.Value = ClearInboxUnits.Units.Days.ToString();
                }

                TableConfiguration.Update(newValue, existingValue);
            }

            if (newUnits != null)
                TableConfiguration.Update(newUnits, existingUnits);
            
            return true;
        }

        public override bool UpdateConditions()
        {
            var existingState = TableConfiguration.Select("DELETE_INBOXFILES_AUTOMATICALY", "MASTER").FirstOrDefault();
            // Runs only for a literal "false" in any letter case; a missing row or any other value
            // skips the script.
            return existingState != null && existingState.Value.ToLowerInvariant() == "false";
        }
    }
}
