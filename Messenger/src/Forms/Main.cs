namespace Messenger.Forms
{
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using DevExpress.XtraBars;

  using DLLanguage;

  using ValteTra.Core;
  using ValteTra.Core.bridania;
  using ValteTra.Core.Common;
  using ValteTra.Core.FileTypes;
  using ValteTra.Core.Logging;
  using ValteTra.Core.Plugins;
  using ValteTra.Core.RPC;

  using Messenger.Api.Interfaces;
  using Messenger.FileTypes;
  using Messenger.UserControls;
  using Messenger.UserControls.Inbox;
  using Messenger.UserControls.MainMenu;
  using Messenger.UserControls.UCExternalUsers;

  using NamedPipeWrapper;

  /// <summary>
  /// The main window: a menu bar with one entry per page, the page area and a status bar. It
  /// receives the requests of a second instance over the named pipe and watches the order-entry
  /// hotfolder.
  /// </summary>
  public class Main : MainFormBase
  {
    /// <summary>
    /// The menu entries that have a page; the other MenuItems have none in this program.
    /// </summary>
    private static readonly (MenuItems Item, string Caption)[] PageEntries =
    {
      (MenuItems.Inbox, "Posteingang"),
      (MenuItems.Inbound, "Importe"),
      (MenuItems.Outbound, "Exporte"),
      (MenuItems.Recipients, "Empfänger"),
      (MenuItems.Overview, "Übersicht"),
    };

    private readonly IContainer components = new Container();

    private readonly BarManager barManager;

    private readonly Bar barMainMenu;

    private readonly Bar barStatus;

    private readonly BarStaticItem barStaticItemStatus;

    private readonly Panel panelPage;

    private NamedPipeServer<string> pipeServer;

    private DlgExportQue exportQueue;

    public Main(RemoteObject sharedMemoryObject)
    {
      this.SharedMemoryObject = sharedMemoryObject;
      this.StartTime = DateTime.Now;

      this.barManager = new BarManager(this.components);
      this.barMainMenu = new Bar();
      this.barStatus = new Bar();
      this.barStaticItemStatus = new BarStaticItem();
      this.panelPage = new Panel { Dock = DockStyle.Fill, Name = "panelPage" };
      var barDockControlTop = new BarDockControl { Dock = DockStyle.Top, Manager = this.barManager, CausesValidation = false };
      var barDockControlBottom = new BarDockControl { Dock = DockStyle.Bottom, Manager = this.barManager, CausesValidation = false };

      ((ISupportInitialize)this.barManager).BeginInit();
      this.SuspendLayout();

      this.barManager.Bars.AddRange(new[] { this.barMainMenu, this.barStatus });
      this.barManager.DockControls.Add(barDockControlTop);
      this.barManager.DockControls.Add(barDockControlBottom);
      this.barManager.Form = this;
      this.barManager.MainMenu = this.barMainMenu;
      this.barManager.StatusBar = this.barStatus;

      this.barMainMenu.BarName = "Main menu";
      this.barMainMenu.DockStyle = BarDockStyle.Top;
      this.barMainMenu.OptionsBar.UseWholeRow = true;
      this.barMainMenu.Text = "Main menu";

      var id = 0;
      foreach (var entry in PageEntries)
      {
        var menuItem = entry.Item;
        this.AddMenuButton(id++, "barButton" + menuItem, entry.Caption, (s, e) => this.ShowPage(menuItem));
      }

      this.AddMenuButton(id++, "barButtonExportQueue", "Warteschlange", (s, e) => this.ShowExportQueue());

      this.barStatus.BarName = "Status bar";
      this.barStatus.DockStyle = BarDockStyle.Bottom;
      this.barStatus.OptionsBar.UseWholeRow = true;
      this.barStatus.Text = "Status bar";
      this.barStaticItemStatus.Id = id++;
      this.barStaticItemStatus.Name = "barStaticItemStatus";
      this.barStaticItemStatus.Caption = "Arbeitsplatz: " + ApplicationParameter.Instance.WorkstationId;
      this.barManager.Items.Add(this.barStaticItemStatus);
      this.barStatus.LinksPersistInfo.Add(new LinkPersistInfo(this.barStaticItemStatus));
      this.barManager.MaxItemId = id;

      this.ClientSize = new System.Drawing.Size(1000, 700);
      this.Controls.Add(this.panelPage);
      this.Controls.Add(barDockControlBottom);
      this.Controls.Add(barDockControlTop);
      this.Name = "Main";
      this.Text = "ValteTra Messenger " + Information.GetInformationalVersionOrDefault<Main>();
      if (ApplicationParameter.Instance.Minimized)
      {
        this.WindowState = FormWindowState.Minimized;
      }

      this.Load += this.Main_Load;
      this.FormClosed += this.Main_FormClosed;

      ((ISupportInitialize)this.barManager).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// The page shown in the page area, or null before the first menu click.
    /// </summary>
    public Control CurrentPage { get; private set; }

    /// <summary>
    /// The bar the menu entries are on; plugins add theirs to it too.
    /// </summary>
    public Bar MainMenuBar => this.barMainMenu;

    private void AddMenuButton(int id, string name, string caption, ItemClickEventHandler click)
    {
      var button = new BarLargeButtonItem { Caption = caption, Id = id, Name = name };
      button.ItemClick += click;
      this.barManager.Items.Add(button);
      this.barMainMenu.LinksPersistInfo.Add(new LinkPersistInfo(button));
    }

    /// <summary>
    /// Replaces the page area with a fresh page of the entry, so it shows the current data.
    /// </summary>
    public Control ShowPage(MenuItems item)
    {
      Control page;
      switch (item)
      {
        case MenuItems.Inbox:
          var inbox = new GInbox();
          inbox.ReloadData();
          page = inbox;
          break;
        case MenuItems.Inbound:
          page = new GInbound();
          break;
        case MenuItems.Outbound:
          page = new GAddOutbound();
          break;
        case MenuItems.Recipients:
          page = new GExternalUsers(true);
          break;
        case MenuItems.Overview:
          page = new UcInOutbound();
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(item), item, "no page for this entry");
      }

      page.Dock = DockStyle.Fill;
      var previous = this.CurrentPage;
      this.panelPage.Controls.Add(page);
      this.CurrentPage = page;
      if (previous != null)
      {
        this.panelPage.Controls.Remove(previous);
        previous.Dispose();
      }

      return page;
    }

    /// <summary>
    /// Opens the export queue beside the main window, or brings the open one to the front.
    /// </summary>
    public DlgExportQue ShowExportQueue()
    {
      if (this.exportQueue == null || this.exportQueue.IsDisposed)
      {
        this.exportQueue = new DlgExportQue(this);
        this.exportQueue.Show(this);
      }
      else
      {
        this.exportQueue.Activate();
      }

      return this.exportQueue;
    }

    private void Main_Load(object sender, EventArgs e)
    {
      this.StartPipeServer();
      this.InitializeFileSystemWatcher();
      this.LoadPlugins();

      // A first instance started with a request handles it as if a second instance had sent it.
      if (ApplicationParameter.Instance.IsUrlCall)
      {
        this.HandleRequest(ApplicationParameter.Instance.OrderEntryTriggerFile != ""
          ? "OE:" + ApplicationParameter.Instance.OrderEntryTriggerFile
          : ApplicationParameter.Instance.Argument);
      }
    }

    private void Main_FormClosed(object sender, FormClosedEventArgs e)
    {
      this.pipeServer?.Stop();
      if (this.Filesystemwatcher != null)
      {
        this.Filesystemwatcher.EnableRaisingEvents = false;
      }
    }

    /// <summary>
    /// Listens on the name Program.StartClient sends to.
    /// </summary>
    private void StartPipeServer()
    {
      var pipeName = ApplicationParameter.Instance.ProcessInformation.GetNamedPipeSessionId<Main>();
      this.pipeServer = new NamedPipeServer<string>(pipeName);
      this.pipeServer.ClientMessage += (connection, message) => this.HandleRequest(message);
      this.pipeServer.Start();
      LogSingleton.Instance.Debug("listening on pipe " + pipeName, LogModule.Process);
    }

    private void LoadPlugins()
    {
      try
      {
        var plugins = ApiPluginManager.LoadPlugins<IMessengerPlugin>().Values.ToList();
        if (!plugins.Any())
        {
          return;
        }

        // One manager for all plugins, so they share one "Plugins" menu.
        var menuBarManager = new PluginMenuBarManager(this.barMainMenu, this.barStatus);
        foreach (var plugin in plugins)
        {
          plugin.ApplicationStartup(menuBarManager);
        }
      }
      catch (Exception ex)
      {
        LogSingleton.Instance.Error(ex, LogModule.Startup);
      }
    }

    /// <summary>
    /// Handles a request of a second instance (or of the own start arguments): "SetForeGround",
    /// "OE:&lt;file&gt;" (order entry for the file), "/dlsx_import &lt;file&gt;" (configuration import),
    /// "dlmp:..." (download and print) and "dlm://..." (show the window).
    /// </summary>
    public void HandleRequest(string message)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new Action<string>(this.HandleRequest), message);
        return;
      }

      LogSingleton.Instance.Debug("request: '" + message + "'", LogModule.Process);
      message = message.Trim();

      if (message.StartsWith("OE:"))
      {
        this.OpenOrderEntryFile(message.Substring(3).Trim());
      }
      else if (message.StartsWith("/dlsx_import"))
      {
        var file = message.Substring("/dlsx_import".Length).Trim().Trim('"');
        Dlsx.ImportFromFile(file);
      }
      else if (message.StartsWith("dlmp:"))
      {
        var url = message.Split('\n')[0].Trim();
        var config = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
        Task.Factory.StartNew(() => new BridaniaPrinter().DownloadData(Tuple.Create(config, url)));
      }
      else
      {
        this.BringToForeground();
      }
    }

    private void BringToForeground()
    {
      if (this.WindowState == FormWindowState.Minimized)
      {
        this.WindowState = FormWindowState.Normal;
      }

      this.Show();
      this.Activate();
    }

    /// <summary>
    /// Classifies the file as the hotfolder does and opens the view the trigger decides on.
    /// </summary>
    private void OpenOrderEntryFile(string fullPath)
    {
      var config = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
      var args = new FileSystemEventArgs(WatcherChangeTypes.Created, Path.GetDirectoryName(Path.GetFullPath(fullPath)), Path.GetFileName(fullPath));
      Task.Factory.StartNew(() =>
      {
        var returnValue = OrderEntryTrigger.HandleTrigger(config, args);
        if (!returnValue.Abort)
        {
          this.ShowDlWebBrowser(returnValue.Filename, returnValue.BridaniaMode);
        }
      });
    }

    public override void Translate()
    {
      (this.CurrentPage as IDlTranslateable)?.Translate();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }
  }
}
