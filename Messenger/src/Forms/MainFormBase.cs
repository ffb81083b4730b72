/*
 * Watches a configured hotfolder and opens a browser view for files that appear in it.
 * InitializeFileSystemWatcher builds or replaces the watcher from the workstation configuration.
 * Its Created and optional Renamed handlers wait for the file to be unlocked, let
 * OrderEntryTrigger decide what to do, and pass the result to ShowDlWebBrowser. ShowDlWebBrowser
 * moves onto the UI thread, picks a result, organizer or order-entry view, and keeps a hidden
 * preloaded order-entry browser for reuse.
 */
namespace Messenger.Forms
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;

  using DLLanguage;

  using ValteTra.Core;
  using ValteTra.Core.Browser;
  using ValteTra.Core.BusinessLayer;
  using ValteTra.Core.Common;
  using ValteTra.Core.FileTypes;
  using ValteTra.Core.Logging;
  using ValteTra.Core.MessageProcessor;
  using ValteTra.Core.MessageProcessor.Export;
  using ValteTra.Core.MessageProcessor.Import;
  using ValteTra.Core.Processing;
  using ValteTra.Core.Configuration;
  using ValteTra.Core.RPC;
  using ValteTra.Core.Storages;

  using Log4NetExtensions = ValteTra.Core.Logging.Log4NetExtensions;

  using Messenger.Api.Interfaces;
  using Messenger.Core.Security.PGP;
  using Messenger.Modules.bridania;
  using Messenger.UserControls;

  using NamedPipeWrapper;

    public class MainFormBase : XtraForm, IDlTranslateable
  {
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    protected const bool ShutdownBlocked = false;

    protected bool DontRun;

    public RemoteObject SharedMemoryObject { get; set; }

    protected bool UpdateInfoShowed;

    protected long PausedSince;

    protected long MaxPause;

    protected bool IsPaused = true;

    protected DateTime LastPoll;

    protected DateTime StartTime;

    /// <summary>
    /// Hidden order-entry view loaded ahead of time. ShowDlWebBrowserCallback shows it for the next
    /// file and loads a new hidden one in its place.
    /// </summary>
    protected IMessengerBrowser Browser;

    /// <summary>
    /// Current hotfolder watcher. InitializeFileSystemWatcher compares its Path and Filter with the
    /// configuration to decide whether to replace it.
    /// </summary>
    protected FileSystemWatcher Filesystemwatcher;

    protected delegate void ShowDlWebBrowserDelegate(string fullpath, Imedmode imedmode);

    public MainFormBase()
    {

    }

    /// <summary>
    /// Returns early and keeps any running watcher when the settings are incomplete or unchanged.
    /// Otherwise it stops the old watcher and starts a new one on the hotfolder.
    /// </summary>
    protected void InitializeFileSystemWatcher()
    {
      var mainConfiguration = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
      if (mainConfiguration.AnfoPath() == string.Empty)
      {
        mainConfiguration.ANFO_PATH = "";
      }

      if (mainConfiguration.ANFO_PASS == null)
      {
        mainConfiguration.ANFO_PASS = "";
      }

      if (mainConfiguration.ANFO_USER == null)
      {
        mainConfiguration.ANFO_USER = "";
      }

      if (mainConfiguration.ANFO_URL == null)
      {
        mainConfiguration.ANFO_URL = "";
      }

      if (mainConfiguration.ANFO_PRINTER_BARCODE == null)
      {
        mainConfiguration.ANFO_PRINTER_BARCODE = "";
      }

      if (mainConfiguration.ANFO_PRINTER_BEGLEITSCHREIBEN == null)
      {
        mainConfiguration.ANFO_PRINTER_BEGLEITSCHREIBEN = "";
      }

      // Attention: Don't move this block, some lines up! Needs recent config.
      mainConfiguration = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
      // Path, URL, user and password must all be non-blank, and a value of only spaces counts as
      // blank. If any fails, no watcher is created or changed.
      if (string.IsNullOrWhiteSpace(mainConfiguration.AnfoPath())
      || string.IsNullOrWhiteSpace(mainConfiguration.ANFO_URL)

          || string.IsNullOrWhiteSpace(mainConfiguration.ANFO_USER)
                || string.IsNullOrWhiteSpace(mainConfiguration.ANFO_PASS))
      {
        return;
      }

      if (Directory.Exists(mainConfiguration.AnfoPath()))
      {

        // just allow reinitialization if there are any changes
        if (this.Filesystemwatcher != null
          && this.Filesystemwatcher.Path == mainConfiguration.AnfoPath()
          && (this.Filesystemwatcher.Filter == "*.*" || this.Filesystemwatcher.Filter == mainConfiguration.ANFO_FILESUFFIX))
        {
          // nothing changed, no need to refresh
          return;
        }

        // Turning off events on the old instance stops it from calling the handlers alongside the
        // new watcher.
        if (this.Filesystemwatcher != null)
        {
          this.Filesystemwatcher.EnableRaisingEvents = false;
        }

        this.Filesystemwatcher = null;
        this.Filesystemwatcher = new FileSystemWatcher();

        // A missing or blank suffix falls back to *.*, which the unchanged check also accepts.
        if (mainConfiguration.ANFO_FILESUFFIX != null && mainConfiguration.ANFO_FILESUFFIX.Trim() != string.Empty)
        {
          this.Filesystemwatcher.Filter = mainConfiguration.ANFO_FILESUFFIX;
          Log.Debug("only watch for " + mainConfiguration.ANFO_FILESUFFIX + " files", LogModule.GENERAL);
        }
        else
        {
          this.Filesystemwatcher.Filter = "*.*";
        }

        // Subdirectories are watched too, which is why both handlers skip files in the upload
        // subdirectory.
        this.Filesystemwatcher.IncludeSubdirectories = true;

        // set path to hotfolder
        this.Filesystemwatcher.Path = mainConfiguration.AnfoPath();
        this.Filesystemwatcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName;

        // add event to watch
        this.Filesystemwatcher.Created += this.FilesystemWatcherOrderEntry;

        if (mainConfiguration.ANFO_FILERENAME)
        {
          Log.Debug("enable rename filter", LogModule.GENERAL);
          this.Filesystemwatcher.Renamed += this.filesystemwatcher_Renamed;
        }

        // start watcher
        this.Filesystemwatcher.EnableRaisingEvents = true;

        Log.Debug("InitializeFileSystemWatcher: Settings changed... reinit FileSystemWatcher", LogModule.GENERAL);
      }
      else
      {
        // A missing directory leaves any earlier watcher running on its old path.
        Log.Error("Failed to initialize directory watcher\r\ndirectory " + mainConfiguration.AnfoPath() + " does not exists...", LogModule.GENERAL);
      }
    }

    /// <summary>
    /// Does all its work on the watcher thread, including the waits. FilesystemWatcherOrderEntry
    /// instead moves the trigger handling onto a task.
    /// </summary>
    protected void filesystemwatcher_Renamed(object sender, RenamedEventArgs e)
    {
      Log.Debug(string.Format("event filesystemwatcherOrderEntry received: {0}:{1}:{2}", e.ChangeType, e.Name, e.FullPath), LogModule.GENERAL);
      var startTime = DateTime.Now;

      // Polls every 100 ms while the file is locked. The limit of 0.09 minutes is 5.4 seconds,
      // about 54 polls.
      while (FileImport.IsFileLocked(e.FullPath))
      {
        if ((DateTime.Now - startTime).TotalMinutes > 0.09)
        {
          // wir brechen hier ab, wenn fuer Datei 5 sec. lang die Schreibsperre nicht aufgehoben wird
          break;
        }

        // wir geben Windows noch etwas Zeit, damit die Datei wieder zugreifbar wird.
        if (File.Exists(e.FullPath) == false)
        {
          break;
        }

        Thread.Sleep(100);
      }

      var mainConfiguration = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);

      // Files whose full path contains the hotfolder's upload subdirectory are ignored, so writes
      // there start no trigger.
      if (System.IO.Path.GetFullPath(e.FullPath).Contains(System.IO.Path.Combine(mainConfiguration.AnfoPath(), MDirectories.OpenBridaniaUploadSubdir)))
      {
        return;
      }

      Thread.Sleep(350);
      OrderEntryTrigger.ReturnValue returnValue = OrderEntryTrigger.HandleTrigger(mainConfiguration, e);

      if (returnValue.Abort == false)
      {
        this.ShowDlWebBrowser(returnValue.Filename, returnValue.BridaniaMode);
      }
      else
      {
        Log.Info("abort, can't decide what todo", LogModule.ANFO);
      }
    }

    /// <summary>
    /// Control.Invoke is synchronous, so the watcher thread or task waits until the view is opened,
    /// including while the workstation selection dialog is shown.
    /// </summary>
    protected void ShowDlWebBrowser(string fullPath, Imedmode bridaniaMode)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ShowDlWebBrowserDelegate(this.ShowDlWebBrowserCallback), fullPath, bridaniaMode);
        return;
      }

      this.ShowDlWebBrowserCallback(fullPath, bridaniaMode);
    }

    protected void ShowDlWebBrowserCallback(string fullpath, Imedmode imedmode)
    {
      var mainConfiguration = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
      string dir = Path.GetDirectoryName(fullpath);

      if (mainConfiguration.ShowAnfoUrlSelection)
      {

        Log.Info("ShowAnfoUrlSelection: active workstation: " + ApplicationParameter.Instance.WorkstationId);
        // Offers each workstation with a non-blank ANFO_URL. On OK that workstation's
        // configuration is used; on cancel the local one stays.
        var configurations = TableConfiguration.GetDistinctParameter("ANFO_URL")
          .Where(p => !p.Value.IsNullOrWhiteSpace());

        var dlg = new DlgChooseOption();
        dlg.TopMost = true;
        dlg.SetOptions("Auswahl", configurations.ToDictionary(p => p.Workstation, p => "<b>" + p.Workstation + "</b>"));
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          Log.Info("ShowAnfoUrlSelection: active workstation: " + dlg.SelectedOption);
          mainConfiguration = DlAppConfig.Load(dlg.SelectedOption);
        }
      }

      if (imedmode == Imedmode.Result)
      {
        BridaniaTools.OpenResultView(fullpath, mainConfiguration, false);
      }
      else if (imedmode == Imedmode.Organizer)
      {
        BridaniaTools.OpenOrganizerView(fullpath, mainConfiguration, false);
      }
      else
      {
        // The preloaded browser is shown with the file's name and folder, then a new empty one is
        // loaded and hidden for the next file. Once Browser is set, this branch keeps preloading
        // regardless of ANFO_LOAD_BACKGROUND.
        if (this.Browser != null)
        {
          this.Browser.Visible = true;
          this.Browser.SetFile(Path.GetFileName(fullpath), dir, mainConfiguration);
          this.Browser = BridaniaTools.OpenOrderEntryView(string.Empty, mainConfiguration, false);
          this.Browser.Visible = false;
        }
        else
        {
          // Without a preloaded browser the file opens in a new view. A hidden empty view is
          // preloaded only when ANFO_LOAD_BACKGROUND is set.
          BridaniaTools.OpenOrderEntryView(fullpath, mainConfiguration, false);
          if (mainConfiguration.ANFO_LOAD_BACKGROUND)
          {
            this.Browser = BridaniaTools.OpenOrderEntryView(string.Empty, mainConfiguration, false);
            this.Browser.Visible = false;
          }
        }
      }
    }

    /// <summary>
    /// The lock wait and upload-folder check run on the watcher thread. The batch step and trigger
    /// handling then run on a task, which frees the watcher thread.
    /// </summary>
    protected void FilesystemWatcherOrderEntry(object sender, FileSystemEventArgs e)
    {
      Log.Debug(string.Format("event filesystemwatcherOrderEntry received: {0}:{1}:{2}", e.ChangeType, e.Name, e.FullPath), LogModule.ANFO);
      var startTime = DateTime.Now;

      while (FileImport.IsFileLocked(e.FullPath))
      {
        if ((DateTime.Now - startTime).TotalMinutes > 0.09)
        {
          // wir brechen hier ab, wenn fuer Datei 5 sec. lang die Schreibsperre nicht aufgehoben wird
          break;
        }

        // wir geben Windows noch etwas Zeit, damit die Datei wieder zugreifbar wird.
        if (File.Exists(e.FullPath) == false)
        {
          break;
        }

        Thread.Sleep(100);
      }

      var mainConfiguration = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);

      if (System.IO.Path.GetFullPath(e.FullPath).Contains(System.IO.Path.Combine(mainConfiguration.AnfoPath(), MDirectories.OpenBridaniaUploadSubdir)))
      {
        return;
      }

      Thread.Sleep(350);

      Task.Factory.StartNew(
        () =>
          {
            // The trigger.xml file is optional. When it exists, each listed application runs on
            // the new file, with null as its first argument, before OrderEntryTrigger sees the
            // file.
            string BatchFile = MDirectories.BatchFileTrigger + "\\trigger.xml";

            if (File.Exists(BatchFile))
            {
              BatchInbound trigger = BatchInbound.Load(BatchFile);

              // 1. Schritt: Datei umpacken!
              if (trigger?.Application != null)
              {
                foreach (BiApplication app in trigger.Application)
                {
                  app.Execute(null, e.FullPath);
                }
              }
            }

            OrderEntryTrigger.ReturnValue returnValue = OrderEntryTrigger.HandleTrigger(mainConfiguration, e);

            if (returnValue.Abort == false)
            {
              // The task runs off the UI thread, so ShowDlWebBrowser goes through Invoke.
              this.ShowDlWebBrowser(returnValue.Filename, returnValue.BridaniaMode);
            }
            else
            {
              Log.Info("abort, can't decide what todo", LogModule.ANFO);
            }
          });
    }

    /// <summary>
    /// Empty here; forms derived from this one can override it with their own texts.
    /// </summary>
    public virtual void Translate() {
    }
  }
}
