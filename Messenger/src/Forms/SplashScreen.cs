/*
 * Runs the program's startup checks and migrations on a background worker while showing a
 * borderless, fixed-size splash window with a status label and progress bar. The constructor fills
 * _actions with ordered (status text, check) pairs. Showing the form starts the worker, which runs
 * them one by one. A check returning false stops the sequence, and an exception inside one ends it
 * through the worker's error path. Either outcome leads the completion handler to set DialogResult
 * to Cancel; finishing every check sets it to OK. Worker-thread code reaches the label and bar
 * only through Invoke-based setters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Mvvm.Native;
using DevExpress.XtraEditors;
using DLLanguage;
using ValteTra.Core;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.Common.Cron;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.MessageProcessor;
using ValteTra.Core.Processing;
using ValteTra.Core.Security.PGP;
using ValteTra.Core.Storages;
using ValteTra.Core.Win;
using Messenger.Core.Security.PGP;
using Messenger.UpdateScripts;

using static ValteTra.Core.Extensions;
using static ValteTra.Core.Common.Information;
using static ValteTra.Core.Common.MDirectories;
using static ValteTra.Core.Common.ApplicationParameter;

using DlInternalUser = ValteTra.Core.Security.PGP.DlInternalUser;
using T = DLLanguage.Properties.Resources;

namespace Messenger.Forms
{
    public partial class SplashScreen : XtraForm
    {

        /// <summary>
        /// SetupActions must follow InitializeComponent, because DoWork divides by _actions.Count
        /// and an empty list there would throw DivideByZeroException.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
            lblInformationText.Text = "";

            // Replaces the designer placeholder version text with the informational version of the
            // assembly that holds Main.
            labelControlCurrentVersion.Text = "Version: " + GetInformationalVersion<Main>();

            SetupActions();


            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Keeps the splash above other windows unless a debugger is attached.
            if (!Debugger.IsAttached)
                TopMost = true;
        }

        /// <summary>
        /// The override ORs in the extended style bit, so every style the base class sets is kept.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x20; // turn on WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// Each entry pairs the German status text shown in the label with a check that returns
        /// false to stop startup. List order is execution order, so a later check may depend on an
        /// earlier one.
        /// </summary>
        readonly List<Tuple<string, Func<bool>>> _actions = new List<Tuple<string, Func<bool>>>();
        private void SetupActions()
        {

            // Every later check builds paths from StartupPathFromRegistry.StartupPath, so an empty
            // value stops startup here before any of them run.
            _actions.Add(Tuple.Create<string, Func<bool>>("Anwendungseinstellungen werden überprüft", () =>
            {
                if (string.IsNullOrEmpty(StartupPathFromRegistry.StartupPath))
                {
                    XtraMessageBox.Show(T.CANT_FIND_REGISTRYPATH, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }));

            _actions.Add(Tuple.Create<string, Func<bool>>("Datenbank Strukturen werden überprüft", () =>
            {
                new UpdateDatabase().DoUpdate();

                return true;
            }));

            // Loads the license, stamps first and last start, and ends the whole process once a
            // demo license has expired. Any exception while doing so also ends the process, so
            // this check never returns false.
            _actions.Add(Tuple.Create<string, Func<bool>>("Lizenz wird überprüft", () =>
            {
                try
                {
                    DlLizenz lic = DlLizenz.Load();
                    Application.DoEvents();
                    // Trim() == "" means a null, empty or whitespace-only HardwareId gets a
                    // generated system id and becomes a demo license.
                    if (lic.HardwareId == null || !(lic.HardwareId.Trim() != ""))
                    {
                        string cpuid = UniqueHardwareId.GenUniqueSystemId();
                        lic.HardwareId = cpuid;
                        lic.IsDemo = true;
                    }
                    Application.DoEvents();
                    // DateTime.MinValue marks a license never started, so FirstStart is set only
                    // once and saved at once.
                    if (lic.FirstStart == DateTime.MinValue)
                    {
                        lic.FirstStart = DateTime.Now;
                        lic.Save("valtetra.license", "LICENSE_KEY_PLACEHOLDER");
                    }
                    lic.LastStart = DateTime.Now;
                    lic.Save("valtetra.license", "LICENSE_KEY_PLACEHOLDER");
                    if (lic.IsDemo)
                    {
                        // A demo runs 30 days from FirstStart. With FirstStart at noon on some
                        // day, the check fails from noon of the thirtieth day after it, because
                        // the comparison uses >=.
                        var expPoint = lic.FirstStart.AddDays(30);
                        if (DateTime.Now.Ticks >= expPoint.Ticks)
                        {
                            SetInformationText(T.LICENSE_EXCEEDED);
                            Thread.Sleep(7000);
                            Environment.Exit(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Before the message box and exit, the label shows the failure for seven
                    // seconds while the worker thread sleeps.
                    SetInformationText("Lizenz nicht gefunden oder ungültig");
                    Thread.Sleep(7000);
                    XtraMessageBox.Show(
                        "Installationskennung konnte nicht erzeugt werden.\r\nIhr System unterstützt diese Funktion nicht.\r\n\r\n" +
                        ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Environment.Exit(0);
                }
                return true;
            }));

            // CreateDir logs and swallows its own errors, so this check always returns true.
            _actions.Add(Tuple.Create<string, Func<bool>>("Verzeichnisse werden überprüft", () =>
            {
                CreateDir();
                return true;
            }));

            // The update scripts run in list order, each labelled with its own description, so a
            // script can rely on the effects of the ones before it.
            _actions.Add(Tuple.Create<string, Func<bool>>("Anwendung wird optimiert", () =>
            {
                new List<AUpdateScript>
                {
                    new UpdateInboxStorage2SqlLite(),
                    new UpdateInboundStorage2SqlLite(),
                    new UpdateOutboundStorage2SqlLite(),
                    new UpdateCreateCrontab(),
                    new UpdateCrontab2SqlLite(),
                    new UpdateNumberpool(),
                    new UpdateDlAppConfig2Database(),
                    new UpdateFileItem(),
                    new UpdateProxySettingsToDlAppConfig(),
                    new UpdateGpg2NativePgp(),
                    new UpdateFixExternalUserPassphrase(),
                    new UpdateSetCleanupState(),
                    new UpdateChangeCleanupUnit()
                }.ForEach(updateScript =>
                {
                    SetInformationText(updateScript.GetScriptDescription());
                    updateScript.DoUpdate();
                    Application.DoEvents();
                });
                return true;
            }));

            // Any row at all in the crontab table counts as found. The default job is inserted
            // only into an empty table.
            _actions.Add(Tuple.Create<string, Func<bool>>("Überprüfe Crontab", () =>
            {
                bool foundMessageHandlingCrontab = TableCrontab.SelectAll().Any();

                if (!foundMessageHandlingCrontab)
                {
                    LogSingleton.Instance.Debug("no \"triggerMessageHandling\" trigger found in crontab");
                    LogSingleton.Instance.Debug("create default crontab trigger (* * * * * triggerMessageHandling)");
                    // Five "*" fields schedule triggerMessageHandling in every cron slot, which is
                    // every minute under standard cron rules.
                    TableCrontab.Insert(new DlCronJob("*", "*", "*", "*", "*", "triggerMessageHandling"));
                }
                return true;
            }));

            // Removes fixed inbox entries by file name. Repeated paths in the list produce
            // repeated RemoveInboxItem calls.
            _actions.Add(Tuple.Create<string, Func<bool>>("Überprüpfe Kompatibilitätseinstellungen", () =>
            {
                // Changes due to path changes
                foreach (string pathFile in new List<string>()
                {
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1733413622.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1733445817.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/173347612.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1733492371.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1733523566.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1733554761.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1733570120.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734367827.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/173439822.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734414381.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734414381.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734429218.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734429218.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734429218.dls",

                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734336219.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734367415.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734398610.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734414968.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734429805.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734445164.dls",
                    "C:\\EllaVel\\EllaVel\\Messenger\\bin\\Release/data/inbox/2010/8/31/1734445164.dls"
                })
                {
                    InboxStorage.Instance.RemoveInboxItem(new InboxItem() { FileName = pathFile });
                }

                return true;
            }));

            // An unfinished wizard has its files removed through CleanFiles.
            _actions.Add(Tuple.Create<string, Func<bool>>("Überprüfe Wizard", () =>
            {
                if (!Messenger.ConfigWizzard.WizardTool.CheckIfWizzardHasBeenFinished())
                {
                    Messenger.ConfigWizzard.WizardTool.CleanFiles();
                }
                return true;
            }));

            _actions.Add(Tuple.Create<string, Func<bool>>("Überprüfe Sicherheitsmodul", () =>
            {
                // An existing config of that kind is moved aside to the mode-specific path with a
                // "_backup" suffix, so the next step sees no config there and creates a fresh one.
                if (GpgConfig.IsEllavelGpgConfig())
                {
                    LogSingleton.Instance.Debug("move " + GpgConfig.GetGpgConfFilePath() + " -> " + GpgConfig.GetGpgConfFilePath(GpgConfig.DirectoryMode.EllaVel) + "_backup");
                    File.Move(GpgConfig.GetGpgConfFilePath(), GpgConfig.GetGpgConfFilePath(GpgConfig.DirectoryMode.EllaVel) + "_backup");
                }
                // Creation is skipped when a config for that mode already exists, so repeated
                // starts do not overwrite it.
                if (!GpgConfig.GpgConfigExists(GpgConfig.DirectoryMode.EllaVel))
                {
                    GpgConfig.CreateGpgConfig(StartupPathFromRegistry.StartupPath, GpgConfig.DirectoryMode.EllaVel);
                }
                return true;
            }));

            // Ensures a key for the internal user exists and registers that user once the key is
            // created. Every branch returns true, so a failed key creation does not stop startup.
            _actions.Add(Tuple.Create<string, Func<bool>>("Initialisiere Sicherheitsmodul", () =>
            {
                AGpgHandle gpg = PgpHandleFactory.Create(PgpHandleFactory.PgpApi.Native, inDebugMode: false, logger: LogSingleton.Instance);
                bool dlUserFound = gpg.CheckForUser(DlInternalUser.UserId.Email);
                // An existing key means the user was registered on an earlier start, so nothing
                // more is done.
                if (dlUserFound) return true;
                var userId = DlInternalUser.UserId;

                bool keyCreated = gpg.CreateNewKey(userId);
                if (!keyCreated) return true;
                try
                {
                    // Own = false marks the record as not one of the user's own keys. An insert
                    // failure is only logged.
                    TableExternalUser.AddExternalUser(new ExternalUsers() { Description = userId.Comment, Email = userId.Email, Passphrase = userId.Passphrase, Name = userId.Name, Own = false });
                }
                catch (Exception ex)
                {
                    LogSingleton.Instance.Error(ex);
                }

                return true;
            }));

            // A failed delete of t.pdf is ignored. Exceptions from CleanUnusedFiles are not caught
            // here, so they end the worker with an error and the completion handler returns
            // Cancel.
            _actions.Add(Tuple.Create<string, Func<bool>>("Entferne unbenutzte Dateien", () =>
            {
                try
                {
                    if (File.Exists(StartupPathFromRegistry.StartupPath + "/tools/t.pdf"))
                    {
                        File.Delete(StartupPathFromRegistry.StartupPath + "/tools/t.pdf");
                    }
                }
                catch (Exception)
                {

                }
                // clean up unused *.pid files
                CleanUnusedFiles();

                return true;
            }));
        }

        /// <summary>
        /// Create all needed directories if they don't exist
        /// </summary>
        private static void CreateDir()
        {
            // The outer catch shows a message box with the stack trace but does not rethrow, so
            // startup continues.
            try
            {
                // Directories are created in list order, so "/data" exists before "/data/inbox" is
                // handled.
                var tmpDirs = new List<string>
                {
                    ProgramDataMessenger,
                    StartupPathFromRegistry.StartupPath + "/tmp",
                    TmpWorkstation(ApplicationParameter.Instance.WorkstationId),
                    StartupPathFromRegistry.StartupPath + "/tmpque",
                    StartupPathFromRegistry.StartupPath + "/data",
                    StartupPathFromRegistry.StartupPath + "/data/inbox",
                    StartupPathFromRegistry.StartupPath + "/var",
                    StartupPathFromRegistry.StartupPath + "/batch_inbound",
                    StartupPathFromRegistry.StartupPath + "/batch_outbound",
                    StartupPathFromRegistry.StartupPath + "/batch_trigger",
                    StartupPathFromRegistry.StartupPath + "/tmpexport",
                    StartupPathFromRegistry.StartupPath + "/tmpcrypt",
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/gnupg",
                };

                foreach (string tmpDir in tmpDirs)
                {
                    try
                    {
                        // Only newly created directories get the extra access rule. Existing
                        // directories keep their current permissions.
                        if (!Directory.Exists(tmpDir))
                        {
                            var di = Directory.CreateDirectory(tmpDir);
                            LogSingleton.Instance.Info("create directory '" + tmpDir + "'");

                            DirectorySecurity ds = di.GetAccessControl();
                            // Add the FileSystemAccessRule to the security settings.
                            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                            // Grants the Everyone group full control with container and object
                            // inheritance, so files and subfolders created later get the same
                            // rule.
                            ds.AddAccessRule(new FileSystemAccessRule(
                                    everyone,
                                    FileSystemRights.FullControl,
                                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                    PropagationFlags.None,
                                    AccessControlType.Allow));

                            LogSingleton.Instance.Info("set accesscontrol of '" + tmpDir + "' to 'Everyone' with FullControl");
                            Directory.SetAccessControl(tmpDir, ds);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one directory is logged and the loop moves on to the next.
                        LogSingleton.Instance.Error(ex);
                    }
                }
                // Writes sample batch definition files into the inbound and outbound batch
                // folders. CleanUnusedFiles skips these by the name "example.xml".
                var batchInbound = new BatchInbound();
                batchInbound.Application = new BiApplication[2];
                batchInbound.Application[0] = new BiApplication()
                {
                    AbsolutePath = @"c:\path\to\the\binary.exe",
                    Arguments = "arg1=test arg2=test2",
                    IsThread = false
                };
                // Both array slots reference one object, so the Arguments change below applies to
                // both entries of the outbound sample.
                batchInbound.Application[1] = batchInbound.Application[0];
                batchInbound.Save(MDirectories.BatchInbound + "\\example.xml", "");

                // The second Save serializes the same object again, now with "file=%f" and a
                // header text listing the replacement variables.
                batchInbound.Application[0].Arguments = "file=%f";
                batchInbound.Save(MDirectories.BatchOutbound + "\\example.xml", "The following variables will be replaced in the Arguments Tag for all outbound batch files:\r\n%f (absolute filename)\r\n%d (Verzeichnis)\r\n%install (Installationspfad)");
            }
            catch (Exception ex)
            {
                LogSingleton.Instance.Error("SplashScreen.CreateDir error: " + ex.Message);
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        ///     Setting the progress bar infomessage
        /// </summary>
        public void SetInformationText(string message)
        {
            // Invoke blocks until the UI thread has set the text, so the worker never runs ahead
            // of what is displayed.
            if (lblInformationText.InvokeRequired)
            {
                lblInformationText.Invoke(new SetInformationTextDelegate(SetInformationText), message);
            }
            else
            {
                SetInformationTextCallBack(message);
            }
        }

        private delegate void SetInformationTextDelegate(string message);

        private void SetInformationTextCallBack(string message)
        {
            lblInformationText.Text = message;
        }

        /// <summary>
        ///     Hides the splash screen
        /// </summary>
        public void HideForm()
        {
            // Marshals to the UI thread when called from another thread; the callback only clears
            // Visible and does not close the form.
            if (InvokeRequired)
            {
                Invoke(new HideFormDelegate(HideForm));
            }
            else
            {
                HideFormCallback();
            }
        }

        private delegate void HideFormDelegate();

        private void HideFormCallback()
        {
            Visible = false;
        }

        /// <summary>
        ///     Setting the progress bar value
        /// </summary>
        /// <param name="value">
        ///     Value to set.
        /// </param>
        /// <remarks>
        ///     The value must be between 0 and 100.
        /// </remarks>
        private void SetProgressbar(int value)
        {
            // Uses the same Invoke pattern as SetInformationText, so DoWork can call it from the
            // worker thread.
            if (progressBar.InvokeRequired)
            {
                progressBar.Invoke(new SetProgressbarDelegate(SetProgressbar), value);
            }
            else
            {
                SetProgressbarCallback(value);
            }
        }

        private delegate void SetProgressbarDelegate(int value);

        private void SetProgressbarCallback(int value)
        {
            // Clamps to the bar's 0 to 100 range: -5 becomes 0 and 120 becomes 100.
            progressBar.Value = Math.Min(Math.Max(value, 0), 100);
        }

        /// <summary>
        ///     Start to check if all programm modules are installed if not start installation
        /// </summary>
        /// <remarks>
        ///     Update the progress status at the splash screen
        /// </remarks>
        private void bgwCheckInstallation_DoWork(object sender, DoWorkEventArgs e)
        {
            Application.DoEvents();

            // Integer division: with 11 actions each step is 9, so the bar shows 9, 18, up to 99
            // before the last check and never reaches 100.
            int progressUpdate = 100/_actions.Count;
            int progressValue = progressUpdate;
            foreach (Tuple<string, Func<bool>> action in _actions)
            {
                SetProgressbar(progressValue);
                SetInformationText(action.Item1);
                Console.WriteLine(action.Item1);
                // A check returning false ends the loop at once and leaves Result at 0, so later
                // checks do not run.
                if (!action.Item2())
                {
                    e.Result = 0;
                    return;
                }
                Application.DoEvents();

                // The bar value for the next action is raised only after the current one has
                // returned true.
                progressValue += progressUpdate;
            }

            // Result 1 means every check completed; RunWorkerCompleted maps it to DialogResult.OK.
            e.Result = 1;
        }
        
        private void CleanUnusedFiles()
        {
            // Removes every .pid file directly in the startup folder before the batch folders are
            // cleaned.
            Catchable(() =>
            {
                //crucial .pid lock-files are stored besides the .exe beginning with Core 1.94.1311.0
                Directory.GetFiles(StartupPathFromRegistry.StartupPath, "*.pid")
                    .ForEach(File.Delete);
            });

            // clean up unused batchInbound files
            string[] allFilesInBatchInbound = Directory.GetFiles(MDirectories.BatchInbound);

            // clean up unused batchOutbound files
            string[] allFilesInBatchOutbound = Directory.GetFiles(MDirectories.BatchOutbound);
            // Outbound batch files are named "<outboundId>_batch.xml". A file whose id has no
            // outbound row is deleted.
            foreach (string fileOB in allFilesInBatchOutbound)
            {
                if (Path.GetFileName(fileOB) == "example.xml") continue;
                if (Path.GetFileName(fileOB) == "directory.xml") continue;
                var outboundId = -1;
                try
                {
                    // "42_batch.xml" gives 42. A name that does not parse leaves -1, and the file
                    // is deleted unless the table has a row with id -1.
                    outboundId = int.Parse(Path.GetFileName(fileOB).Replace("_batch.xml", ""));
                }
                catch (Exception) { }
                if (TableOutbound.SelectByOutboundId(outboundId).Any())
                {
                    continue;
                }
                File.Delete(fileOB);
            }

            // clean up unused batchInbound files
            foreach (string fileIB in allFilesInBatchInbound)
            {
                if (Path.GetFileName(fileIB) == "example.xml") continue;
                if (Path.GetFileName(fileIB) == "directory.xml") continue;
                // Inbound batch files are matched by name: "Orders_batch.xml" is kept only if some
                // inbound has the Name "Orders".
                string name = Path.GetFileName(fileIB).Replace("_batch.xml", "");

                bool inboundServiceContainsBatch = false;
                // The inbound table is read again for each file, and the loop does not stop at the
                // first match.
                var inbounds = TableInbound.SelectAll();
                foreach(var inbound in inbounds)
                {
                    if (name == inbound.Name)
                    {
                        inboundServiceContainsBatch = true;
                    }
                }
                if (inboundServiceContainsBatch) continue;
                File.Delete(fileIB);
            }

            // Clears the configured anfo folder and its two subfolders; a blank path ends the
            // method here.
            DlAppConfig appConfig = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);

            if (string.IsNullOrWhiteSpace(appConfig.AnfoPath())) return;
            // The empty entry makes Path.Combine return the anfo root itself, so the root is
            // cleaned along with the two subfolders.
            var directories = new List<string>();
            directories.Add("");
            directories.Add(OpenBridaniaOrganizerSubdir);
            directories.Add(OpenBridaniaResultSubdir);

            foreach (var subdir in directories)
            {
                var anfoFolder = Path.Combine(appConfig.AnfoPath(), subdir);
                // IsValidPath decides whether the folder may be cleaned; errorPath and denyForAll
                // are used only for the log line when it is refused.
                var (errorMessage, errorPath, denyForAll, isValid) = IsValidPath(anfoFolder);
                if (isValid)
                {
                    if (Directory.Exists(anfoFolder))
                    {
                        // A configured ANFO_FILESUFFIX is passed as the search pattern, so only
                        // matching files are deleted. A failed delete is logged and the loop
                        // continues.
                        foreach (string file in Directory.GetFiles(anfoFolder, !appConfig.ANFO_FILESUFFIX.IsNullOrWhiteSpace() ? appConfig.ANFO_FILESUFFIX : ""))
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception)
                            {
                                LogSingleton.Instance.Error("can't delete " + file);
                            }
                        }
                    }
                }
                else
                {
                    // Refused folders are left untouched; the log says whether the path is denied
                    // completely or a subdirectory could be used instead.
                    LogSingleton.Instance.Info("do not cleanup denied folder. '" + errorPath + "' " +
                                               (denyForAll
                                                   ? "is completely denied for usage"
                                                   : "is denied. Maybe use a subdirectory instead."));
                }
            }

            
        }

        /// <summary>
        /// Runs on the UI thread once DoWork returns or throws, and turns the outcome into the
        /// form's DialogResult.
        /// </summary>
        private void bgwCheckInstallation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown by any check arrives here as e.Error and is logged; Result must
            // not be read then, because that would rethrow it.
            if (e.Error != null)
            {
                LogSingleton.Instance.Error(e.Error);
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Equals compares the boxed integer, so only a Result of exactly 1 gives OK; 0 or null
            // gives Cancel.
            DialogResult = Equals(e.Result, 1) ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// The checks start only once the form is visible, so the progress and status updates are
        /// drawn.
        /// </summary>
        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            bgwCheckInstallation.RunWorkerAsync();
        }
    }
}
