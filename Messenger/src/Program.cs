using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using DLLanguage;
using ValteTra.Core;
using ValteTra.Core.Common;
using ValteTra.Core.Interop;
using ValteTra.Core.Logging;
using Messenger.ConfigWizzard;
using Messenger.Forms;
using Messenger.Properties;
using Microsoft.Win32;
using NamedPipeWrapper;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using SplashScreen = Messenger.Forms.SplashScreen;

namespace Messenger
{
    internal class Program
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string ExePath = System.Reflection.Assembly.GetExecutingAssembly().Location;

        /// <summary>
        /// The HChangeNotifyEventID enumeration indicates the event that occurred.
        /// </summary>
        [Flags]
        private enum HChangeNotifyEventId
        {
            /// <summary>
            /// All events have occurred.
            /// </summary>
            ShcneAllevents = 0x7FFFFFFF,

            /// <summary>
            /// A file type association has changed. <see cref="ShcnfPathw"/>, <see cref="ShcnfPrinterw"/>, or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneAssocchanged = 0x08000000,

            /// <summary>
            /// The attributes of an item or folder have changed. <see cref="ShcnfPathw"/>, <see cref="ShcnfPrinterw"/>, or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneAttributes = 0x00000800,

            /// <summary>
            /// A nonfolder item has been created. <see cref="ShcnfPathw"/>, <see cref="ShcnfPrinterw"/>, or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneCreate = 0x00000002,

            /// <summary>
            /// A nonfolder item has been deleted. <see cref="ShcnfPathw"/>, <see cref="ShcnfPrinterw"/>, or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneDelete = 0x00000004,

            /// <summary>
            /// A drive has been added. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneDriveadd = 0x00000100,

            /// <summary>
            /// A drive has been added and the Shell should create a new window for the drive. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneDriveaddgui = 0x00010000,

            /// <summary>
            /// A drive has been removed. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneDriveremoved = 0x00000080,

            /// <summary>
            /// An event sent directly to the Raw Input Thread.
            /// </summary>
            ShcneExtendedEvent = 0x04000000,

            /// <summary>
            /// The amount of free space on a drive has changed. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneFreespace = 0x00040000,

            /// <summary>
            /// Storage media has been inserted into a drive. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneMediainserted = 0x00000020,

            /// <summary>
            /// Storage media has been removed from a drive. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneMediaremoved = 0x00000040,

            /// <summary>
            /// A folder on the local computer has been created. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneMkdir = 0x00000008,

            /// <summary>
            /// A network share has been added. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneNetshare = 0x00000200,

            /// <summary>
            /// A network share has been removed. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneNetunshare = 0x00000400,

            /// <summary>
            /// A folder on the local computer is being renamed. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneRenamefolder = 0x00020000,

            /// <summary>
            /// The name of a nonfolder item has changed. <see cref="ShcnfPathw"/>, <see cref="ShcnfPrinterw"/>, or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneRenameitem = 0x00000001,

            /// <summary>
            /// A folder has been deleted. <see cref="ShcnfPathw"/>, <see cref="ShcnfPrinterw"/>, or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneRmdir = 0x00000010,

            /// <summary>
            /// The computer has disconnected from a server.
            /// </summary>
            ShcneServerdisconnect = 0x00004000,

            /// <summary>
            /// The contents of an existing folder have changed, but the folder still exists and has not been renamed. <see cref="ShcnfPathw"/> or <see cref="ShcnfIdlist"/> must also be set.
            /// </summary>
            ShcneUpdatedir = 0x00001000,

            /// <summary>
            /// An image in the system image list has changed. Applications that receive this event should call <b>SHGetImageList</b> to retrieve the updated system image list.
            /// </summary>
            /// <remarks>
            /// This event is disabled as of Windows XP SP2 and Windows 2003 SP1. It may be reenabled by applications calling SHChangeNotifyRegister. However, legacy applications that call
            /// SHChangeNotifyRegister to watch for <b>SHCNE_UPDATEIMAGE</b> will only receive <b>SHCNE_UPDATEIMAGE</b> (and never receive
            /// <b>SHCNE_ASSOCCHANGED</b>).
            /// </remarks>
            /// <seealso href="https://learn.microsoft.com/en-us/windows/win32/shell/shchangenotifyregister">SHChangeNotifyRegister</seealso>
            ShcneUpdateimage = 0x00008000,
        }

        /// <summary>
        /// The low values select the item type and are not combined with each other. ShcnfIdlist is
        /// zero. Only the flush bits are OR'd onto one type.
        /// </summary>
        [Flags]
        public enum HChangeNotify
        {
            ShcnfDword = 0x00000003,
            ShcnfIdlist = 0x00000000,
            ShcnfPatha = 0x00000001,
            ShcnfPathw = 0x00000005,
            ShcnfPrintera = 0x00000002,
            ShcnfPrinterw = 0x00000006,
            ShcnfFlush = 0x00001000,
            ShcnfFlushnowait = 0x00002000,
        }

        private class MutexSettings
        {
            public string Guid { get; set; }

            public MutexSecurity Security { get; set; }
        }

        /// <summary>
        /// Both item pointers are passed as zero, which ShcneAssocchanged with ShcnfIdlist allows.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = false)]
        private static extern void SHChangeNotify(HChangeNotifyEventId wEventId,
           HChangeNotify uFlags,
           IntPtr dwItem1,
           IntPtr dwItem2);

        /// <summary>
        ///     Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        private static void Main(string[] args)
        {
            var log = log4net.LogManager.GetLogger(typeof(Program));

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // set executable dir as working dir
            var exeDir = Path.GetDirectoryName(ExePath);
            // The relative paths used later depend on the executable directory, so a path without
            // a directory part stops startup.
            if (exeDir == null) throw new DirectoryNotFoundException(ExePath);
            Environment.CurrentDirectory = exeDir;
            Directory.SetCurrentDirectory(exeDir);

            // Order matters: arguments are parsed first, because version, endpoints, process
            // information and the database connection all come from them.
            ApplicationParameter.Instance.ParseApplicationParameter(args);

            ApplicationParameter.Instance.SetVersion<Program>();
            ApplicationParameter.Instance.SetupServiceEndpointManager();

            // Set before the first log call below, so later entries can carry the process and
            // session id.
            log4net.GlobalContext.Properties["pid"] = ApplicationParameter.Instance.ProcessInformation.Id;
            log4net.GlobalContext.Properties["sid"] = ApplicationParameter.Instance.ProcessInformation.SessionId;

            ApplicationParameter.Instance.SetupDatabaseConnection();

            // Overrides the stored connection string with the one resolved from the parameters for
            // this run.
            Settings.Default["dlmConnectionString"] = ApplicationParameter.Instance.ConnectionString;

            var mutexSettings = InitMutexSettings();

            Log.Debug("trying to aquire mutex " + mutexSettings.Guid, LogModule.Startup);

            // The name has no "Global\" prefix, so it lives in the session namespace, giving one
            // instance per session. The Everyone rule lets processes of other accounts open the
            // same mutex.
            using (var mutex = new Mutex(false, mutexSettings.Guid, out _, mutexSettings.Security))
            {
                // Returns at once. False means another process holds the mutex. The holder keeps
                // it until Application.Run returns.
                if (!mutex.WaitOne(0, false))
                {
                    // prevent more than one process
                    Extensions.Catchable(HandleMultipleInstanceStartup, exception =>
                    {
                        LogSingleton.Instance.Error(exception, LogModule.Process);
                    });
                }
                else
                {
                    Extensions.Catchable(HandleSingleInstanceStartup, exception =>
                    {
                        LogSingleton.Instance.Error(exception, LogModule.Process);
                    });
                }
            }
        }

        /// <summary>
        /// The order is: working directory, URL protocol, language, skins, splash, wizard, then the
        /// main window. Language and skins must be set before the first form is built.
        /// </summary>
        private static void HandleSingleInstanceStartup()
        {
            LogSingleton.Instance.Info($"single instance: {ApplicationParameter.Instance.ProcessInformation.ProcessName} ({ApplicationParameter.Instance.ProcessInformation.Id}) gestartet", LogModule.Startup);

            if (!string.Equals(ApplicationParameter.Instance.WorkstationId, "MASTER", StringComparison.InvariantCultureIgnoreCase))
            {
                LogSingleton.Instance.Info($"Workstation: {ApplicationParameter.Instance.WorkstationId}", LogModule.Startup);
            }

            try
            {
                Extensions.Catchable(() =>
                {
                    // Replaces the executable directory set in Main. On failure a message is shown
                    // and startup continues.
                    Directory.SetCurrentDirectory(StartupPathFromRegistry.StartupPath);
                },
                       exception =>
                       {
                           XtraMessageBox.Show("Der Anwendungspfad " + StartupPathFromRegistry.StartupPath + " konnte nicht gefunden werden." + "\r\n\r\n" + "Bitte installieren Sie die Anwendung erneut");
                       });

                Extensions.Catchable(() =>
                {
                    // The bool result is not checked. A failed registry write does not stop
                    // startup.
                    RegisterUrlProtocol("dlmp", StartupPathFromRegistry.StartupPath + @"\ValteTra.exe", "ValteTra uri call");
                });

                // Setzen der Sprache
                SetLanguage();

                try
                {
                    BonusSkins.Register();
                    DevExpress.Skins.SkinManager.EnableFormSkins();
                    DevExpress.Skins.SkinManager.EnableMdiFormSkins();
                    DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(OblaFen).Assembly);

                    using (var splash = new SplashScreen())
                    {
                        splash.ShowDialog();
                    }

                    // prüfen ob Wizzard-Konfigurations-Datei vorhanden (alt)
                    // und gegebenenfalls Hinweis auf den Wizzard

                    if (!WizardTool.CheckIfWizzardHasBeenFinished()) WizardTool.CheckWizzardCompletionOrShowDialog();

                    // Checked again because the wizard dialog may have just finished it. If it is
                    // still unfinished, no main window opens and the process ends.
                    if (WizardTool.CheckIfWizzardHasBeenFinished())
                    {
                        var msg =
                            $"Messenger v{Information.GetInformationalVersionOrDefault<Program>()} has been started" +
                            (ApplicationParameter.Instance.Argument.Length > 0 ? " with: " + ApplicationParameter.Instance.Argument.Trim().Replace("\n", " ") : "");

                        LogSingleton.Instance.Info(msg, LogModule.Startup);

                        var mainWindow = new Main(null);

                        // Blocks until the main window closes, keeping the mutex held for the
                        // whole session.
                        Application.Run(mainWindow);
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message);
                    LogSingleton.Instance.Error(ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace, LogModule.Startup);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// A second instance hands its request to the first process in the same session and then
        /// exits. If no such process is found, it exits without sending anything.
        /// </summary>
        private static void HandleMultipleInstanceStartup()
        {
            LogSingleton.Instance.Debug("multiple instance: already running, checking action", LogModule.Process);

            var runningProcess = ProcessHelper.GetProcessListInSameSession(ApplicationParameter.Instance.ProcessInformation).ToList().FirstOrDefault();
            var mainWindowHandle = runningProcess?.MainWindowHandle;

            // MainWindowHandle is never null, so this is null only when no process was found. A
            // zero handle still gets through.
            if (!mainWindowHandle.HasValue) return;

            var msg = "SetForeGround";

            if (ApplicationParameter.Instance.IsUrlCall)
            {
                msg = ApplicationParameter.Instance.OrderEntryTriggerFile != "" ? $"OE:{ApplicationParameter.Instance.OrderEntryTriggerFile}" : ApplicationParameter.Instance.Argument;
            }
            else
            {
                MessageHelper.SetForegroundWindow(mainWindowHandle.Value);
            }

            LogSingleton.Instance.Debug(string.Format("send msg: '{0}' [{1}].wnd({2})", msg, runningProcess.Id, runningProcess.MainWindowHandle), LogModule.Process);

            StartClient(msg);
        }

        /// <summary>
        /// The mutex name is the assembly GUID, so changing it lets old and new builds run side by
        /// side. GetValue(0) throws if the assembly has no GuidAttribute.
        /// </summary>
        private static MutexSettings InitMutexSettings()
        {
            var guidAttribute = (GuidAttribute)System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0);
            var guid = guidAttribute.Value;
            var mutexAccessRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(mutexAccessRule);

            return new MutexSettings
            {
                Guid = guid,
                Security = mutexSecurity,
            };
        }

        /// <summary>
        /// Falls back to "de-DE" when any key or the value is missing. A non-string value or an
        /// unknown culture name throws.
        /// </summary>
        public static void SetLanguage()
        {
            var fullVersionKey = Registry.LocalMachine.OpenSubKey("SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows")?.OpenSubKey("CurrentVersion")?.OpenSubKey("Uninstall")?.OpenSubKey("ValteTra");

            var language = (string)fullVersionKey?.GetValue("Language") ?? "de-DE";

            DlLanguageManager.SetCurrentLanguage(new CultureInfo(language));
        }

        /// <summary>
        /// For example, "4711.pid" is kept only while process 4711 runs under this process's name.
        /// Names that do not parse, dead PIDs and PIDs reused by other programs are deleted.
        /// </summary>
        public static void CleanPidFiles()
        {
            var files = Directory.GetFiles(StartupPathFromRegistry.StartupPath, "*.pid");
            foreach (var fileName in files)
            {
                System.Diagnostics.Process process = null;
                try
                {
                    var pidString = fileName.Replace(".pid", "");
                    var pid = int.Parse(Path.GetFileName(pidString));
                    process = System.Diagnostics.Process.GetProcessById(pid);
                }
                catch (Exception)
                {
                    // ignored
                }

                if (process == null || process.ProcessName != System.Diagnostics.Process.GetCurrentProcess().ProcessName)
                {
                    File.Delete(fileName);
                }
            }
        }

        /// <summary>
        /// The empty "URL Protocol" value marks the key as a URL handler. Quoting the path and "%1"
        /// keeps paths with spaces and the whole URL as single arguments. Any exception, such as
        /// missing write access to HKCR, returns false.
        /// </summary>
        public static bool RegisterUrlProtocol(string protocolName, string applicationPath, string description)
        {
            try
            {
                var key = Registry.ClassesRoot.CreateSubKey(protocolName);

                if (key == null)
                {
                    return false;
                }

                key.SetValue(null, description);
                key.SetValue("URL Protocol", string.Empty);

                Registry.ClassesRoot.CreateSubKey(protocolName + @"\Shell");
                Registry.ClassesRoot.CreateSubKey(protocolName + @"\Shell\open");

                Registry.ClassesRoot.CreateSubKey(protocolName + @"\Shell\open\command")?.SetValue(null, @"""" + applicationPath + @""" ""%1""");
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The extension is given without a dot. applicationPath is written as given, so the caller
        /// supplies any quotes it needs.
        /// </summary>
        public static void CreateAssociation(string keyName, string applicationName, string applicationPath, string extension, string extensionIcon)
        {
            var key = Registry.ClassesRoot.CreateSubKey(keyName);
            if (key == null) return;

            key.SetValue("", applicationName);

            if (extensionIcon != null)
            {
                key.CreateSubKey("DefaultIcon").SetValue("", extensionIcon);
            }

            var subKey = key.CreateSubKey("Shell")?.CreateSubKey("Open")?.CreateSubKey("command");
            subKey?.SetValue("", applicationPath + " \"%1\"");

            Registry.ClassesRoot.CreateSubKey("." + extension)?.SetValue("", keyName);

            // refresh
            SHChangeNotify(HChangeNotifyEventId.ShcneAssocchanged, HChangeNotify.ShcnfIdlist, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// True only when both links hold: the ProgID default equals applicationName and the
        /// extension default points back to keyName. A missing key throws inside and yields false.
        /// </summary>
        public static bool IsAssociated(string keyName, string applicationName, string extension)
        {
            try
            {
                RegistryKey key;

                key = Registry.ClassesRoot.OpenSubKey(keyName);
                if ((string)key.GetValue("") == applicationName)
                {
                    key.Close();
                    key = Registry.ClassesRoot.OpenSubKey("." + extension);
                    if ((string)key.GetValue("") == keyName) return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeleteAssociation(string keyName, string extension)
        {
            try
            {
                // DeleteSubKeyTree throws on a missing key. If the ProgID is absent, the extension
                // key stays and false is returned.
                Registry.ClassesRoot.DeleteSubKeyTree(keyName);
                Registry.ClassesRoot.DeleteSubKeyTree("." + extension);

                // refresh
                SHChangeNotify(HChangeNotifyEventId.ShcneAssocchanged, HChangeNotify.ShcnfIdlist, IntPtr.Zero, IntPtr.Zero);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void DeleteUrlProtocol(string protocolName)
        {
            // CreateSubKey creates the key if it is absent, so the delete below always finds one.
            // Exceptions reach the caller.
            var key = Registry.ClassesRoot.CreateSubKey(protocolName);

            if (key != null)
            {
                Registry.ClassesRoot.DeleteSubKeyTree(protocolName);
            }
        }

        // client for reloading main form
        private static bool StartClient(string message)
        {
            // This name must match the one the running instance listens on.
            var pipeName = ApplicationParameter.Instance.ProcessInformation.GetNamedPipeSessionId<Main>();

            var client = new NamedPipeClient<string>(pipeName);
            client.Start();
            // Each wait is capped at 3 s, so a second instance exits within about 6 s even without
            // a reply.
            client.WaitForConnection(3000); // 3000 milliseconds
            client.PushMessage(message);
            client.WaitForDisconnection(3000); // Wait for the client to disconnect, or 3 seconds, whichever happens first.
            client.Stop();

            return true;
        }
    }
}
