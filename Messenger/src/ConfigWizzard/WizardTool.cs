using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValteTra.Core.Common;
using ValteTra.Core.Logging;

namespace Messenger.ConfigWizzard
{
    /// <summary>
    /// The configuration wizard of older versions kept its answers in data/wizard.xml until the
    /// set-up was finished. While that file exists the set-up counts as unfinished and no main
    /// window opens.
    /// </summary>
    public static class WizardTool
    {
        public static string WizardFile => MDirectories.Data + "\\wizard.xml";

        /// <summary>
        /// Working copies the wizard wrote beside its file (wizard*.tmp).
        /// </summary>
        private const string WizardWorkFilePattern = "wizard*.tmp";

        public static bool CheckIfWizzardHasBeenFinished()
        {
            return !File.Exists(WizardFile);
        }

        /// <summary>
        /// Tells the user the set-up is unfinished. Confirming marks it finished (the wizard file
        /// is kept as _bak); declining leaves it unfinished, so the program ends.
        /// </summary>
        public static void CheckWizzardCompletionOrShowDialog()
        {
            if (CheckIfWizzardHasBeenFinished())
            {
                return;
            }

            var answer = XtraMessageBox.Show(
                "Die Einrichtung mit dem Konfigurationsassistenten wurde nicht abgeschlossen.\r\n\r\n" +
                "Soll die Einrichtung jetzt als abgeschlossen gelten und die Anwendung starten?",
                "Konfigurationsassistent", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (answer != DialogResult.Yes)
            {
                return;
            }

            var backup = File.Exists(WizardFile + "_bak") ? $"{WizardFile}_bak_{DateTime.Now.Ticks}" : WizardFile + "_bak";
            File.Move(WizardFile, backup);
            LogSingleton.Instance.Info("wizard marked as finished, " + WizardFile + " moved to " + backup, LogModule.Startup);
        }

        /// <summary>
        /// Removes the working copies an aborted wizard run left behind; the wizard file stays.
        /// </summary>
        public static void CleanFiles()
        {
            if (!Directory.Exists(MDirectories.Data))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(MDirectories.Data, WizardWorkFilePattern))
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException ex)
                {
                    LogSingleton.Instance.Error("can't delete " + file + ": " + ex.Message, LogModule.Startup);
                }
            }
        }
    }
}
