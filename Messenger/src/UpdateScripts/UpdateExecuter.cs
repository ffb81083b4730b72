/*
 * Runs the added update scripts one after another in the order they were added, calling each one's
 * DoUpdate.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Messenger.UpdateScripts
{
    public class UpdateExecuter
    {
        private readonly List<AUpdateScript> _listUpdateScript;

        public UpdateExecuter()
        {
            _listUpdateScript = new List<AUpdateScript>();
        }

        public void AddUpdateScript(AUpdateScript updateScript)
        {
            _listUpdateScript.Add(updateScript);
        }

        public void Execute()
        {
            foreach (AUpdateScript script in _listUpdateScript)
            {
                script.DoUpdate();
                // Processes pending window messages between scripts so the user interface can
                // respond while a long update sequence runs.
                Application.DoEvents();
            }
        }
    }
}
