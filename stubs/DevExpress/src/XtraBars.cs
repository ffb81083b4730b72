// Stand-in for DevExpress WinForms (DevExpress.XtraBars): bars are plain ToolStrips (main menu: MenuStrip, status bar:
// StatusStrip) placed in the BarDockControls of the bar manager's form; a click on an item raises its ItemClick.
// Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { Top = 2, Bottom = 4 }
    [Flags] public enum BarCanDockStyle { Left = 2, Top = 4, Right = 8, Bottom = 16 }
    public enum BarItemLinkAlignment { Default = 0, Left = 1, Right = 2 }
    public enum BarItemCaptionAlignment { Left = 1 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    /// <summary>Something that shows a list of bar items: a bar or a sub menu.</summary>
    public interface BarLinksHolder
    {
        void AddItem(BarItem item);
        void AddItem(BarItem item, LinkPersistInfo info);
    }

    public class ItemCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;
        public void AddRange(T[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController(IContainer container) { container?.Add(this); }
        public BarAndDockingController Controller { get; } = new BarAndDockingController();
    }

    /// <summary>Places its bars into the dock controls (or straight onto Form) once set up, and again on each change.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private int _updating;

        private BarManager()
        {
            Bars.Changed += (s, e) => { foreach (var bar in Bars) bar.Manager = this; Update(); };
            Items.Changed += (s, e) => { foreach (var item in Items) item.Manager = this; };
        }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public ItemCollection<Bar> Bars { get; } = new ItemCollection<Bar>();
        public ItemCollection<BarDockControl> DockControls { get; } = new ItemCollection<BarDockControl>();
        public ItemCollection<BarItem> Items { get; } = new ItemCollection<BarItem>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() => _updating++;
        public void EndInit() { _updating--; Update(); }
        public void BeginUpdate() => _updating++;
        public void EndUpdate() { _updating--; Update(); }

        internal Image ImageAt(int index) => index >= 0 && Images is ImageList list && index < list.Images.Count ? list.Images[index] : null;

        internal void Update()
        {
            if (_updating > 0) return;
            // Bars dock in DockRow order, the first row along the edge.
            foreach (var bar in Bars.OrderBy(b => b.DockRow))
            {
                bar.Manager = this;
                var dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                Control host = DockControls.FirstOrDefault(d => d.Dock == dock) ?? Form;
                if (host == null) continue;
                var strip = bar.Build(bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip { SizingGrip = false } : new ToolStrip());
                strip.Dock = dock;
                if (strip.Parent == host) continue;
                host.Controls.Add(strip);
                strip.BringToFront();
                if (host is BarDockControl dockControl) strip.SizeChanged += (s, e) => dockControl.Fit();
            }
            foreach (var dock in DockControls) dock.Fit();
        }
    }

    /// <summary>The strip along one edge of the form that holds the bars docked there.</summary>
    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }

        internal void Fit()
        {
            var strips = Controls.OfType<ToolStrip>().Where(s => (s.Tag as Bar)?.Visible != false).ToList();
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = strips.Sum(s => s.Height);
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = strips.Sum(s => s.Width);
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar : Component, BarLinksHolder
    {
        private readonly List<BarItem> _links = new List<BarItem>();
        private ToolStrip _strip;
        private bool _visible = true;

        public Bar() { LinksPersistInfo.Changed += (s, e) => { foreach (var info in LinksPersistInfo) Link(info.Item); }; }

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.Left | BarCanDockStyle.Top | BarCanDockStyle.Right | BarCanDockStyle.Bottom;
        public Point FloatLocation { get; set; }
        public ItemCollection<LinkPersistInfo> LinksPersistInfo { get; } = new ItemCollection<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; if (_strip != null) { _strip.Visible = value; (_strip.Parent as BarDockControl)?.Fit(); } }
        }

        public void AddItem(BarItem item) => AddItem(item, null);
        public void AddItem(BarItem item, LinkPersistInfo info) => Link(item);

        private void Link(BarItem item)
        {
            if (item == null || _links.Contains(item)) return;
            _links.Add(item);
            if (_strip == null) return;
            Show(item);
            (_strip.Parent as BarDockControl)?.Fit();
        }

        private void Show(BarItem item)
        {
            var shown = item.CreateToolStripItem(_strip is MenuStrip);
            // A status strip puts right-aligned items behind a spring that fills the middle.
            var spacer = _strip.Items.OfType<ToolStripStatusLabel>().FirstOrDefault(l => l.Spring);
            if (spacer != null && item.Alignment != BarItemLinkAlignment.Right) _strip.Items.Insert(_strip.Items.IndexOf(spacer), shown);
            else _strip.Items.Add(shown);
        }

        internal ToolStrip Build(ToolStrip fresh)
        {
            if (_strip == null)
            {
                _strip = fresh;
                _strip.Text = Text;
                _strip.Tag = this;
                _strip.GripStyle = ToolStripGripStyle.Hidden;
                _strip.Visible = _visible;
                if (_strip is StatusStrip) _strip.Items.Add(new ToolStripStatusLabel { Spring = true });
                foreach (var item in _links) Show(item);
            }
            return _strip;
        }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem _owner;
        private int _imageIndex = -1;
        internal BarItemImageOptions(BarItem owner) { _owner = owner; }
        public int ImageIndex { get => _imageIndex; set { _imageIndex = value; _owner.Refresh(); } }
    }

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    /// <summary>An item of a bar or sub menu; it shows as one ToolStripItem per place it is linked to.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _shown = new List<ToolStripItem>();
        private string _caption = "";
        private Image _glyph;
        private BarItemLinkAlignment _alignment;
        private BarItemPaintStyle _paintStyle;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
            ItemAppearance.Normal.Changed += (s, e) => Refresh();
        }

        public string Caption { get => _caption; set { _caption = value ?? ""; Refresh(); } }
        public Image Glyph { get => _glyph; set { _glyph = value; Refresh(); } }
        public BarItemLinkAlignment Alignment { get => _alignment; set { _alignment = value; Refresh(); } }
        public BarItemPaintStyle PaintStyle { get => _paintStyle; set { _paintStyle = value; Refresh(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemCaptionAlignment CaptionAlignment { get; set; }
        public BarItemImageOptions ImageOptions { get; }
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        internal BarManager Manager { get; set; }

        public event ItemClickEventHandler ItemClick;

        private protected void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        private protected virtual ToolStripItem CreateItem(bool inMenu) =>
            inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();

        internal ToolStripItem CreateToolStripItem(bool inMenu)
        {
            var item = CreateItem(inMenu);
            item.Click += (s, e) => OnClick();
            _shown.Add(item);
            Show(item);
            return item;
        }

        /// <summary>Shows the current caption, image, alignment and state on every place the item is linked to.</summary>
        public void Refresh() { foreach (var item in _shown) Show(item); }

        private protected virtual void Show(ToolStripItem item)
        {
            item.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (item is ToolStripControlHost) return;
            var image = Glyph ?? FindManager()?.ImageAt(ImageOptions?.ImageIndex ?? -1);
            item.Text = Caption;
            item.Image = image;
            item.DisplayStyle = image == null || PaintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            var look = ItemAppearance.Normal;
            if (look.Font != null) item.Font = look.Font;
            if (!look.ForeColor.IsEmpty) item.ForeColor = look.ForeColor;
        }

        private BarManager FindManager() => Manager ?? _shown.Select(i => i.Owner?.Parent).OfType<BarDockControl>().Select(d => d.Manager).FirstOrDefault();
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem { }

    public class BarStaticItem : BarItem
    {
        private protected override ToolStripItem CreateItem(bool inMenu) => new ToolStripLabel();
    }

    /// <summary>A drop-down menu of further items.</summary>
    public class BarSubItem : BarItem, BarLinksHolder
    {
        private readonly List<BarItem> _links = new List<BarItem>();
        private readonly List<ToolStripDropDownItem> _menus = new List<ToolStripDropDownItem>();

        public void AddItem(BarItem item) => AddItem(item, null);

        public void AddItem(BarItem item, LinkPersistInfo info)
        {
            if (item == null || _links.Contains(item)) return;
            _links.Add(item);
            foreach (var menu in _menus) menu.DropDownItems.Add(item.CreateToolStripItem(true));
        }

        private protected override ToolStripItem CreateItem(bool inMenu)
        {
            var menu = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            _menus.Add(menu);
            foreach (var item in _links) menu.DropDownItems.Add(item.CreateToolStripItem(true));
            return menu;
        }
    }

    /// <summary>An editor on a bar: a text box, or a progress bar for a RepositoryItemProgressBar; EditValue is its value.</summary>
    public class BarEditItem : BarItem
    {
        // A text box in a control that keeps the width it is given (Mono's strip sizes a hosted TextBox by its text).
        private sealed class EditBox : Control
        {
            internal readonly TextBox Box = new TextBox { Dock = DockStyle.Fill };
            public EditBox() { Controls.Add(Box); Size = new Size(150, 20); }
            public override Size GetPreferredSize(Size proposedSize) => Size;
        }

        private ToolStripControlHost _host;
        private object _editValue;

        public RepositoryItem Edit { get; set; }
        public bool AutoFillWidth { get; set; }

        public object EditValue
        {
            get
            {
                if (_host?.Control is EditBox edit) return edit.Box.Text;
                if (_host is ToolStripProgressBar bar) return bar.Value;
                return _editValue;
            }
            set
            {
                _editValue = value;
                if (_host?.Control is EditBox edit) edit.Box.Text = value?.ToString() ?? "";
                if (_host is ToolStripProgressBar bar) bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value == null ? 0 : Convert.ToInt32(value)));
            }
        }

        private protected override ToolStripItem CreateItem(bool inMenu)
        {
            if (Edit is RepositoryItemProgressBar progress)
                _host = new ToolStripProgressBar();
            else
            {
                _host = new ToolStripControlHost(new EditBox()) { AutoSize = false, Size = new Size(150, 20) };
                if (Edit is RepositoryItemTextEdit text && text.NullValuePrompt != null) _host.ToolTipText = text.NullValuePrompt;
            }
            if (AutoFillWidth)
            {
                var host = _host;
                void Fill()
                {
                    var strip = host.Owner;
                    var width = strip == null ? 0 : Math.Max(50, strip.DisplayRectangle.Width - strip.Items.Cast<ToolStripItem>().Where(i => i != host && i.Available).Sum(i => i.Width + i.Margin.Horizontal) - 12);
                    if (strip == null || width == host.Width) return;
                    host.Width = width;
                    host.Control.Width = width;
                    strip.PerformLayout();
                }
                host.OwnerChanged += (s, e) => { if (host.Owner == null) return; host.Owner.SizeChanged += (o, a) => Fill(); Fill(); };
            }
            EditValue = _editValue;
            return _host;
        }
    }
}
