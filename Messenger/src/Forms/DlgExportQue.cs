/*
 * Shows the export queue directory as a tree and lets the user clear it. The constructor builds
 * the tree once from a directory listing through InitTree, then starts a FileSystemWatcher whose
 * create and delete events add or remove file nodes while the dialog is open; those events reach
 * the tree through the Invoke wrappers AddNode and DeleteNode. Queue file names are split on
 * "###": the second segment is an outbound id, looked up with TableOutbound.SelectByOutboundId to
 * label a group node, and the third is a tick count shown as the file's time. A timer refreshes
 * the file count, and both delete actions only remove files, so the tree changes only through the
 * watcher.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
namespace Messenger.Forms
{
	/// <summary>
	/// Tool window placed beside the Main form; the tree has one root node, one group node per
	/// outbound id and one leaf per queue file.
	/// </summary>
	public class DlgExportQue : XtraForm
	{
		/// <summary>
		/// Height of the Main form, captured in the constructor and applied in the Load handler.
		/// </summary>
		private int _height;

		/// <summary>
		/// Top-left corner just right of the Main form, applied in the Load handler.
		/// </summary>
		private Point _location;

		private Main _main;

		private IContainer components;

		private TreeView treeView1;

		private Timer timerRefreshList;

		private ImageList imageList1;

		private DefaultBarAndDockingController defaultBarAndDockingController1;

		private BarManager barManager1;

		private Bar bar2;

		private Bar bar3;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private BarLargeButtonItem barLargeButtonItem1;

		private BarStaticItem barStaticItemFileCount;

		private BarLargeButtonItem barLargeButtonItem2;

		private ImageList imageList2;

		private BarStaticItem barStaticItemStatusInfo;

		private FileSystemWatcher _watcher;

		/// <summary>
		/// Group node created most recently; the branches that reuse an existing group add their
		/// files to it.
		/// </summary>
		private TreeNode _currentNode;

		/// <summary>
		/// Context menu shared by the group nodes that InitTree creates; its single item clears the
		/// queue for the clicked group.
		/// </summary>
		private ContextMenuStrip _docMenu;

		public DlgExportQue(Main main)
		{
			try
			{
				// Exceptions here are only logged, so the form is still created, possibly with an
				// empty tree or without a watcher.
				InitializeComponent();
				_main = main;
				// Example: Main at (100, 50) with width 800 gives (900, 50), so the dialog's left
				// edge touches Main's right edge.
				_location = new Point
				{
					X = main.Location.X + main.Width,
					Y = main.Location.Y
				};
				_height = main.Height;
				barStaticItemStatusInfo.Caption = "";
				// InitTree runs before the watcher starts, so the first listing and the first
				// events cannot both change the tree during construction.
				InitTree();
				InitFileSystemWatcher();
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void InitFileSystemWatcher()
		{
			try
			{
				// Only file name changes raise Created and Deleted, and only for "*.dls" files
				// directly in the queue directory.
				_watcher = new FileSystemWatcher
				{
					IncludeSubdirectories = false,
					Path = Path.GetFullPath(MDirectories.TmpExportQue),
					NotifyFilter = (NotifyFilters.LastAccess | NotifyFilters.FileName),
					Filter = "*.dls",
					EnableRaisingEvents = true
				};
				// Both events go to one handler, which branches on e.ChangeType.
				_watcher.Deleted += watcher_Created;
				_watcher.Created += watcher_Created;
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Represents the method that adds a node with the file name.
		/// </summary>
		/// <param name="filename">The name of the file to be added.</param>
		private void AddNodeCallback(string filename)
		{
			try
			{
				// For "...###42###<ticks>", parts[1] is "42"; a name without "###" makes parts[1]
				// throw, which the catch below only logs.
				string[] parts = filename.Split(new[] { "###" }, StringSplitOptions.None);
				// A root showing the Info icon is the "empty queue" placeholder from InitTree, so
				// the first file to arrive turns it into the queue folder root.
				if (treeView1.Nodes[0].ImageIndex == (int)ImageId.Info)
				{
					treeView1.Nodes[0].Text = "Warteschlange (" + MDirectories.TmpExportQue + ")";
					treeView1.Nodes[0].ImageIndex = (int)ImageId.FolderOpen;
					treeView1.Nodes[0].SelectedImageIndex = (int)ImageId.FolderOpen;
				}
				IEnumerable<OutboundItem> outbounds = TableOutbound.SelectByOutboundId(int.Parse(parts[1]));
				// Exactly one matching outbound gives a normal group; zero or several give an
				// alert group whose files are no longer processed.
				if (outbounds.Count() == 1)
				{
					// Group nodes are keyed by the id string, so the search finds an existing
					// group for this id anywhere in the tree.
					TreeNode[] groupNodes = treeView1.Nodes.Find(parts[1], searchAllChildren: true);
					if (groupNodes.Length == 0)
					{
						BaseInOutboundItem baseInOutboundItem = outbounds.ElementAt(0);
						string groupText = baseInOutboundItem.InboundName + " (id='" + parts[1] + "') -> " + ((baseInOutboundItem.Institute.Trim() == "") ? "*" : ("institute='" + baseInOutboundItem.Institute + "'")) + " -> " + baseInOutboundItem.Path;
						_currentNode = treeView1.Nodes[0].Nodes.Add(parts[1], groupText);
						_currentNode.BackColor = Color.LightGray;
						_currentNode.ImageIndex = (int)ImageId.ArrowLeft;
						_currentNode.SelectedImageIndex = (int)ImageId.ArrowLeft;
						AddToNode(_currentNode, filename, ImageId.Heart);
					}
					else
					{
						AddToNode(groupNodes[0], filename, ImageId.Heart);
					}
				}
				else
				{
					TreeNode[] groupNodes = treeView1.Nodes.Find(parts[1], searchAllChildren: true);
					if (groupNodes.Length == 0)
					{
						TreeNode treeNode = treeView1.Nodes[0].Nodes.Add(parts[1], "Export " + parts[1] + " konnte nicht gefunden werden. (Dateien werden nichtmehr abgearbeitet)");
						treeNode.ImageIndex = (int)ImageId.FolderOpen;
						treeNode.SelectedImageIndex = (int)ImageId.FolderOpen;
						AddToNode(treeNode, filename, ImageId.Alert);
					}
					else
					{
						AddToNode(groupNodes[0], filename, ImageId.Alert);
					}
				}
				treeView1.Update();
				// Pumps pending messages so the new node is painted while the watcher keeps
				// raising events.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Adds a node to the tree view with the specified file name.
		/// </summary>
		/// <param name="filename">The name of the file to be added as a node.</param>
		private void AddNode(string filename)
		{
			try
			{
				// FileSystemWatcher raises events on a worker thread, so the tree may only be
				// changed through Invoke on the thread that created it.
				if (treeView1.InvokeRequired)
				{
					treeView1.Invoke(new AddNodeDelegate(AddNodeCallback), filename);
				}
				else
				{
					AddNodeCallback(filename);
				}
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Handles the Created and Deleted events of the FileSystemWatcher.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="FileSystemEventArgs"/> instance containing the event data.</param>
		private void watcher_Created(object sender, FileSystemEventArgs e)
		{
			try
			{
				// Other change types, such as Changed or Renamed, fall through the switch and are
				// ignored.
				switch (e.ChangeType)
				{
				case WatcherChangeTypes.Created:
					try
					{
						AddNode(e.FullPath);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
					}
					break;
				case WatcherChangeTypes.Deleted:
				{
					// File nodes are keyed by their full path, the same form as e.FullPath, so
					// this finds the node for the deleted file.
					foreach (TreeNode node in treeView1.Nodes.Find(e.FullPath, searchAllChildren: true))
					{
						DeleteNode(node);
					}
					break;
				}
				}
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Represents the method that deletes a node from the tree view.
		/// </summary>
		private void DeleteNodeCallback(TreeNode node)
		{
			try
			{
				// When the file is its group's last child, the whole group node goes. Example: a
				// group with one file leaves the tree, while a group with three files only loses
				// that leaf. The root is never removed this way.
				if (node.Parent.Nodes.Count == 1)
				{
					node.Parent.Remove();
				}
				else
				{
					node.Remove();
				}
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Deletes the specified node from the tree view.
		/// </summary>
		/// <param name="node">The node to be deleted.</param>
		private void DeleteNode(TreeNode node)
		{
			try
			{
				if (treeView1.InvokeRequired)
				{
					treeView1.Invoke(new DeleteNodeDelegate(DeleteNodeCallback), node);
				}
				else
				{
					DeleteNodeCallback(node);
				}
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private static FileList GetFileInfo(string absFilename)
		{
			try
			{
				// On failure this logs and returns null; AddToNode then throws on fileInfo.name,
				// catches it, and adds no leaf.
				return FileList.Load(absFilename);
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// Initializes the tree view with the files of the export queue.
		/// </summary>
		private void InitTree()
		{
			try
			{
				// Right-clicking does not select a node by default, so every click selects it;
				// DocMenuOnItemClicked reads SelectedNode to learn which group was clicked.
				treeView1.NodeMouseClick += delegate(object sender, TreeNodeMouseClickEventArgs args)
				{
					treeView1.SelectedNode = args.Node;
				};
				_docMenu = new ContextMenuStrip();
				ToolStripMenuItem item = new ToolStripMenuItem("Warteschlange leeren");
				item.Click += DocMenuOnItemClicked;
				_docMenu.Items.Add(item);
				_docMenu.Items[0].Image = imageList2.Images[0];
				// Clear is the first step that touches the tree, so calling InitTree again
				// rebuilds it from scratch.
				treeView1.Nodes.Clear();
				treeView1.ExpandAll();
				List<string> shownGroups = new List<string>();
				string[] tmpExportQueFiles = GetTmpExportQueFiles();
				Array.Sort(tmpExportQueFiles);
				if (tmpExportQueFiles.Length == 0)
				{
					_currentNode = treeView1.Nodes.Add("Es befinden sich keine Dateien in der Warteschlange");
					_currentNode.ImageIndex = (int)ImageId.Info;
					_currentNode.SelectedImageIndex = (int)ImageId.Info;
				}
				else
				{
					TreeNode treeNode = treeView1.Nodes.Add("Warteschlange (" + MDirectories.TmpExportQue + ")");
					treeNode.SelectedImageIndex = (int)ImageId.FolderOpen;
					treeNode.ImageIndex = (int)ImageId.FolderOpen;
					foreach (string queueFile in tmpExportQueFiles)
					{
						string[] parts = queueFile.Split(new[] { "###" }, StringSplitOptions.None);
						int outboundId;
						// Files without a second segment or with a non-numeric id are left out of
						// the tree, though the timer still counts them.
						if (parts.Length < 2 || !int.TryParse(parts[1], out outboundId))
						{
							continue;
						}
						List<OutboundItem> outbounds = TableOutbound.SelectByOutboundId(outboundId).ToList();
						if (outbounds.Count == 1)
						{
							BaseInOutboundItem baseInOutboundItem = outbounds.ElementAt(0);
							string groupText = baseInOutboundItem.InboundName + " (id='" + parts[1] + "') -> " + ((baseInOutboundItem.Institute.Trim() == "") ? "*" : ("institute='" + baseInOutboundItem.Institute + "'")) + " -> " + baseInOutboundItem.Path;
							// Groups are matched by their display text, which includes the
							// outbound id, so two files with the same id share one group node.
							if (!shownGroups.Contains(groupText))
							{
								shownGroups.Add(groupText);
								_currentNode = treeNode.Nodes.Add(parts[1], groupText);
								_currentNode.BackColor = Color.LightGray;
								_currentNode.ImageIndex = (int)ImageId.ArrowLeft;
								_currentNode.SelectedImageIndex = (int)ImageId.ArrowLeft;
								// The Tag keeps the raw id string, which DocMenuOnItemClicked
								// compares against file name segments.
								_currentNode.Tag = parts[1];
								_currentNode.ContextMenuStrip = _docMenu;
								AddToNode(_currentNode, queueFile, ImageId.Heart);
							}
							else
							{
								AddToNode(_currentNode, queueFile, ImageId.Heart);
							}
						}
						else if (!shownGroups.Contains(parts[1]))
						{
							shownGroups.Add(parts[1]);
							_currentNode = treeNode.Nodes.Add("Export " + parts[1] + " konnte nicht gefunden werden. (Dateien werden nicht mehr abgearbeitet)");
							_currentNode.ImageIndex = (int)ImageId.FolderOpen;
							_currentNode.SelectedImageIndex = (int)ImageId.FolderOpen;
							_currentNode.Tag = parts[1];
							_currentNode.ContextMenuStrip = _docMenu;
							AddToNode(_currentNode, queueFile, ImageId.Alert);
						}
						else
						{
							AddToNode(_currentNode, queueFile, ImageId.Alert);
						}
					}
					treeView1.ExpandAll();
				}
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void DocMenuOnItemClicked(object sender, EventArgs e)
		{
			// The confirmation dialog is skipped when the group's id has no outbound row at all,
			// so alert groups cannot be cleared from this menu.
			if (TableOutbound.SelectByOutboundId(int.Parse(treeView1.SelectedNode.Tag.ToString())).FirstOrDefault() == null || MessageBox.Show("Möchten Sie die Warteschlange für\r\n" + treeView1.SelectedNode.Text + "\r\nwirklich leeren?", "Bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			string[] tmpExportQueFiles = GetTmpExportQueFiles();
			Array.Sort(tmpExportQueFiles);
			foreach (string path in tmpExportQueFiles)
			{
				string[] parts = path.Split(new[] { "###" }, StringSplitOptions.None);
				// Only files whose second "###" segment equals the group's id string are deleted;
				// the watcher's Deleted events then remove their nodes.
				if (parts.Length > 1 && (string)treeView1.SelectedNode.Tag == parts[1])
				{
					try
					{
						File.Delete(path);
					}
					catch (Exception ex)
					{
						LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
					}
				}
			}
		}

		private void timerRefreshList_Tick(object sender, EventArgs e)
		{
			try
			{
				// A marker file under the startup path means background processing is running;
				// while it exists the file count is not refreshed.
				if (File.Exists(StartupPathFromRegistry.StartupPath + "\\" + MDirectories.FilenameHandleBackgroundWorkActive))
				{
					barStaticItemStatusInfo.Caption = "Process is active, waiting...";
					return;
				}
				barStaticItemStatusInfo.Caption = "";
				string[] tmpExportQueFiles = GetTmpExportQueFiles();
				// Counts every file in the directory, including files InitTree skipped because
				// their names lack a valid id.
				barStaticItemFileCount.Caption = "Dateien: " + tmpExportQueFiles.Length;
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void DlgExportQue_Shown(object sender, EventArgs e)
		{
			try
			{
				// Overrides the 5000 ms set in InitializeComponent, so the count refreshes every
				// two seconds.
				timerRefreshList.Interval = 2000;
				// Ticks once right away so the count shows before the first interval passes.
				timerRefreshList_Tick(null, null);
				timerRefreshList.Start();
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Adds a file to the specified node in the tree view.
		/// </summary>
		/// <param name="node">The node to which the file will be added.</param>
		/// <param name="absFileName">The absolute file name of the file to be added.</param>
		/// <returns>The newly created tree node representing the file.</returns>
		private TreeNode AddToNode(TreeNode node, string absFileName, ImageId icon)
		{
			try
			{
				string[] parts = absFileName.Split(new[] { "###" }, StringSplitOptions.None);
				FileList fileInfo = GetFileInfo(absFileName);
				// Example: ticks 630000000000000000 turn into a DateTime shown in the current
				// culture, followed by the file name taken from FileList.name. The node key is the
				// full path, which lets the watcher's Deleted event find it.
				TreeNode treeNode = node.Nodes.Add(absFileName, $"{new DateTime(long.Parse(parts[2]))} | {Path.GetFileName(fileInfo.name)}", (int)icon, (int)icon);
				treeNode.ToolTipText = Path.GetFileName(absFileName);
				treeNode.Tag = absFileName;
				return treeNode;
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
				return null;
			}
		}

		private void DlgExportQue_Load(object sender, EventArgs e)
		{
			// Applies the size and position captured from Main in the constructor.
			base.Height = _height;
			base.Location = _location;
		}

		private void barLargeButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (XtraMessageBox.Show("Möchten Sie wirklich alle Dateien,\r\nwelche keinen gültigen Export besitzen löschen?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DeleteFilesWithoutExport();
			}
		}

		/// <summary>
		/// Deletes files without a valid export from the export queue.
		/// </summary>
		private void DeleteFilesWithoutExport()
		{
			try
			{
				// The timer is paused while files are deleted, then restarted and ticked once so
				// the count reflects what was removed.
				timerRefreshList.Stop();
				string[] tmpExportQueFiles = GetTmpExportQueFiles();
				Array.Sort(tmpExportQueFiles);
				foreach (string queueFile in tmpExportQueFiles)
				{
					IEnumerable<OutboundItem> source = TableOutbound.SelectByOutboundId(int.Parse(queueFile.Split(new[] { "###" }, StringSplitOptions.None)[1]));
					// Deletes a file only when no outbound row at all matches its id, which is
					// stricter than the exactly-one test used to label groups.
					if (!source.Any())
					{
						File.Delete(queueFile);
					}
				}
				timerRefreshList.Start();
				timerRefreshList_Tick(null, null);
			}
			catch (Exception ex)
			{
				LogSingleton.Instance.Error(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private string[] GetTmpExportQueFiles()
		{
			// Returns every file in the queue directory, not only "*.dls" files as the watcher
			// sees.
			// The full path, as the watcher reports it, so that a deleted file finds its node.
			return Directory.GetFiles(Path.GetFullPath(MDirectories.TmpExportQue));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Stops raising events before disposing, so no further create or delete callback
			// reaches a disposed tree.
			if (disposing && _watcher != null)
			{
				_watcher.EnableRaisingEvents = false;
				_watcher.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: imageList1 supplies the tree icons indexed by the ImageId casts,
		/// imageList2 supplies the bar and menu images, and the timer, button, Load and Shown
		/// handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Messenger.Forms.DlgExportQue));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.timerRefreshList = new System.Windows.Forms.Timer(this.components);
			this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barStaticItemFileCount = new DevExpress.XtraBars.BarStaticItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barStaticItemStatusInfo = new DevExpress.XtraBars.BarStaticItem();
			this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(0, 29);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.ShowNodeToolTips = true;
			this.treeView1.Size = new System.Drawing.Size(478, 374);
			this.treeView1.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "FileIcon.Messenger.Heart.png");
			this.imageList1.Images.SetKeyName(1, "arrow_left.png");
			this.imageList1.Images.SetKeyName(2, "folder_open.png");
			this.imageList1.Images.SetKeyName(3, "warning.png");
			this.imageList1.Images.SetKeyName(4, "info.png");
			// 
			// timerRefreshList
			// 
			this.timerRefreshList.Interval = 5000;
			this.timerRefreshList.Tick += new System.EventHandler(this.timerRefreshList_Tick);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageList2;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLargeButtonItem1,
            this.barStaticItemFileCount,
            this.barLargeButtonItem2,
            this.barStaticItemStatusInfo});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 6;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.FloatLocation = new System.Drawing.Point(241, 158);
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemFileCount)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			// 
			// barLargeButtonItem1
			// 
			this.barLargeButtonItem1.Caption = "Warteschlange";
			this.barLargeButtonItem1.Id = 0;
			this.barLargeButtonItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.barLargeButtonItem1.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Orange;
			this.barLargeButtonItem1.ItemAppearance.Normal.Options.UseFont = true;
			this.barLargeButtonItem1.ItemAppearance.Normal.Options.UseForeColor = true;
			this.barLargeButtonItem1.Name = "barLargeButtonItem1";
			// 
			// barStaticItemFileCount
			// 
			this.barStaticItemFileCount.Id = 2;
			this.barStaticItemFileCount.Name = "barStaticItemFileCount";
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Right)));
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemStatusInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Status bar";
			// 
			// barStaticItemStatusInfo
			// 
			this.barStaticItemStatusInfo.Caption = "StatusInfo";
			this.barStaticItemStatusInfo.Id = 5;
			this.barStaticItemStatusInfo.Name = "barStaticItemStatusInfo";
			// 
			// barLargeButtonItem2
			// 
			this.barLargeButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barLargeButtonItem2.Caption = "Dateien ohne gültigen Export löschen";
			this.barLargeButtonItem2.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
			this.barLargeButtonItem2.Id = 4;
			this.barLargeButtonItem2.ImageOptions.ImageIndex = 0;
			this.barLargeButtonItem2.Name = "barLargeButtonItem2";
			this.barLargeButtonItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(478, 29);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 403);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(478, 25);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 374);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(478, 29);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 374);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "delete_button_error.png");
			this.imageList2.Images.SetKeyName(1, "delete_button_error.png");
			// 
			// DlgExportQue
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(478, 428);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DlgExportQue";
			this.Text = "Warteschlange";
			this.Load += new System.EventHandler(this.DlgExportQue_Load);
			this.Shown += new System.EventHandler(this.DlgExportQue_Shown);
			((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        /// <summary>
        /// Represents the method that adds a node to the tree view for the specified filename.
        /// </summary>
        /// <param name="filename">The filename of the node.</param>
        private delegate void AddNodeDelegate(string filename);

		/// <summary>
		/// Signature used to marshal DeleteNodeCallback onto the UI thread through Invoke.
		/// </summary>
		private delegate void DeleteNodeDelegate(TreeNode node);
	}
}
