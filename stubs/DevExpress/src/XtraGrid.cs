// Stand-in for DevExpress WinForms (DevExpress.XtraGrid): a grid over a plain DataGridView that shows the rows of the
// DataSource in the configured columns, sorts, groups by the first GroupCount sort columns, selects and raises the
// view events this tree handles. Written from the callers in this tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnGroupInterval { Default, DateRange }

    public class GridFormatRule
    {
        public GridColumn Column { get; set; }
        public string Name { get; set; }
        public FormatConditionRuleValue Rule { get; set; }
    }

    public class GridSummaryItem
    {
        internal SummaryItemType SummaryType { get; set; }
        internal string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            SummaryType = summaryType; DisplayFormat = displayFormat;
        }
    }

    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(T[] items) { foreach (var item in items) Add(item); }
    }

    /// <summary>The grid control: hosts the DataGridView its MainView fills from DataSource.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView Grid;

        /// <summary>A DataGridView that tells whether a mouse button or key of the user is down.</summary>
        internal sealed class GridBox : DataGridView
        {
            internal bool UserInput;
            protected override void OnMouseDown(MouseEventArgs e) { UserInput = true; base.OnMouseDown(e); }
            protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); UserInput = false; }
            protected override void OnKeyDown(KeyEventArgs e) { UserInput = true; base.OnKeyDown(e); UserInput = false; }

            /// <summary>
            /// Clears the selection. Mono's DataGridView can hold a row twice in its selection list and then keeps
            /// it there after the row is removed, which breaks its later calls; the list is emptied as well.
            /// </summary>
            internal void ClearRowsAndSelection()
            {
                CurrentCell = null;
                ClearSelection();
                var list = typeof(DataGridView).GetField("selected_rows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(this);
                list?.GetType().GetMethod("InternalClear", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(list, null);
                Rows.Clear();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) ClearRowsAndSelection();
                base.Dispose(disposing);
            }
        }
        internal readonly Label GroupPanel;
        private object _dataSource;
        private GridView _mainView;

        public GridControl()
        {
            Grid = new GridBox
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false,
                BackgroundColor = SystemColors.Window, ReadOnly = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            GroupPanel = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
            Controls.Add(Grid);
            Controls.Add(GroupPanel);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
        }

        public GridView MainView
        {
            get => _mainView;
            set { _mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }

        public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DefaultBoolean AllowRestoreSelectionAndFocusedRow { get; set; }

        /// <summary>A list (List, ObservableCollection, IBindingList, DataTable) or any enumerable of row objects.</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is INotifyCollectionChanged oldCollection) oldCollection.CollectionChanged -= OnSourceChanged;
                if (_dataSource is IBindingList oldBinding) oldBinding.ListChanged -= OnSourceChanged;
                _dataSource = value;
                if (value is INotifyCollectionChanged collection) collection.CollectionChanged += OnSourceChanged;
                else if (value is IBindingList binding) binding.ListChanged += OnSourceChanged;
                _mainView?.DataChanged();
            }
        }

        private void OnSourceChanged(object sender, EventArgs e) => _mainView?.DataChanged();

        public void RefreshDataSource() => _mainView?.RefreshData();

        internal IEnumerable GetRows() => _dataSource is IListSource source ? source.GetList() : _dataSource as IEnumerable;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _mainView?.RefreshData();
        }

        protected override Size DefaultSize => new Size(400, 200);
        public void BeginInit() { }
        public void EndInit() => _mainView?.DataChanged();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    public class ColumnImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class GridColumn
    {
        private bool _visible;
        private int _visibleIndex = -1;

        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        public bool Visible { get => _visible; set { _visible = value; if (!value) _visibleIndex = -1; else if (_visibleIndex < 0) _visibleIndex = int.MaxValue; } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; _visible = value >= 0; } }
        public int Width { get; set; } = 75;
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; } = 20;
        public ColumnFilterMode FilterMode { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string ToolTip { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public ColumnImageOptions ImageOptions { get; } = new ColumnImageOptions();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public override string ToString() => Caption;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        internal GridColumnCollection(GridView view) { View = view; }
        public GridView View { get; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        /// <summary>The column with this field name (or else this name); null when there is none.</summary>
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); View.DataChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        internal GridColumn Column { get; }
        internal ColumnSortOrder SortOrder { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        public string Name { get; set; }
        public GridControl GridControl
        {
            get => _gridControl;
            set { _gridControl = value; if (value != null && value.MainView != this && value.MainView == null) value.MainView = this as GridView; OnGridControlSet(); }
        }
        internal virtual void OnGridControlSet() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(object info) { Info = info; }
        /// <summary>For a group row a GridGroupRowInfo whose GroupText is the text drawn.</summary>
        public object Info { get; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo
    {
        public GridColumn Column { get; internal set; }
        public string GroupValueText { get; internal set; }
        public string GroupText { get; set; }
    }

    public class GridHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InRow { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupDrawMode { Default, Office2003 }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } public bool AutoSelectAllInEditor { get; set; } = true; public bool KeepFocusedRowOnUpdate { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } }
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool EnableAppearanceOddRow { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool RowAutoHeight { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, object cellValue) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        { RowHandle = rowHandle; CellValue = cellValue; }
        public int RowHandle { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point) { Point = point; }
        public Point Point { get; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// The grid view. Data rows have handles 0..n-1 in sorted order; group rows have handles -1, -2, ... in display order.
    /// With GroupCount = n the first n SortInfo columns group the rows; a DateRange column groups by
    /// Today / Yesterday / Last Week / Two Weeks Ago / Three Weeks Ago / Last Month / Older.
    /// </summary>
    public class GridView : BaseView
    {
        private sealed class Group
        {
            public int Handle, Level, First, Count;
            public GridColumn Column;
            public object Value, Key;
            public string Path;
            public Group Parent;
            public readonly List<Group> Children = new List<Group>();
        }

        private List<object> _rows = new List<object>();
        private readonly List<Group> _groups = new List<Group>();
        private readonly List<int> _visible = new List<int>();
        private readonly Dictionary<string, bool> _expanded = new Dictionary<string, bool>();
        private readonly HashSet<int> _selected = new HashSet<int>();
        private readonly Dictionary<object, Dictionary<string, object>> _unbound = new Dictionary<object, Dictionary<string, object>>();
        private int _focused = GridControl.InvalidRowHandle;
        private bool _dirty = true, _refreshQueued, _syncing, _initializing;
        private int _selectionLock;
        private bool _selectionChangedInLock;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public ItemCollection<GridColumnSortInfo> SortInfo { get; } = new ItemCollection<GridColumnSortInfo>();
        public Collection<GridFormatRule> FormatRules { get; } = new Collection<GridFormatRule>();
        public ItemCollection<GridSummaryItem> GroupSummary { get; } = new ItemCollection<GridSummaryItem>();
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; } = "{0}: {1} {2}";
        public string GroupPanelText { get; set; } = "";
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ImageList Images { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event EventHandler DoubleClick;
        public event RowStyleEventHandler RowStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event SelectionChangedEventHandler SelectionChanged;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove;

        private DataGridView Grid => GridControl?.Grid;

        private DataGridView _wired;

        internal override void OnGridControlSet()
        {
            var grid = Grid;
            if (grid == null || grid == _wired) return;
            _wired = grid;
            grid.SelectionChanged += (s, e) => OnGridSelectionChanged();
            grid.CurrentCellChanged += (s, e) => { if (!_syncing && grid.CurrentCell != null) _focused = HandleAt(grid.CurrentCell.RowIndex); };
            grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            // Mouse positions are handed on in the grid control's coordinates.
            MouseEventArgs At(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta);
            grid.MouseDown += (s, e) => MouseDown?.Invoke(this, At(e));
            grid.MouseMove += (s, e) => MouseMove?.Invoke(this, At(e));
            grid.MouseUp += (s, e) =>
            {
                e = At(e);
                MouseUp?.Invoke(this, e);
                if (e.Button == MouseButtons.Right) PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(e.Location));
            };
            grid.CellMouseClick += OnCellMouseClick;
            grid.CellMouseDoubleClick += (s, e) => { if (e.RowIndex >= 0 && HandleAt(e.RowIndex) < 0) Later(() => ToggleGroup(HandleAt(e.RowIndex))); };
            grid.ColumnHeaderMouseClick += OnHeaderClick;
            grid.RowPostPaint += OnRowPostPaint;
            grid.CellValueChanged += (s, e) =>
            {
                if (_syncing || e.RowIndex < 0 || HandleAt(e.RowIndex) < 0) return;
                SetRowCellValue(HandleAt(e.RowIndex), (GridColumn)grid.Columns[e.ColumnIndex].Tag, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            };
            DataChanged();
        }

        public override void BeginInit() => _initializing = true;
        public override void EndInit() { _initializing = false; DataChanged(); }

        /// <summary>Marks the rows out of date; they are rebuilt on the next access and, when shown, right away.</summary>
        internal void DataChanged()
        {
            _dirty = true;
            if (_initializing || _refreshQueued || Grid == null || !Grid.IsHandleCreated) return;
            _refreshQueued = true;
            Grid.BeginInvoke((MethodInvoker)(() => { _refreshQueued = false; if (_dirty) RefreshData(); }));
        }

        private void Ensure() { if (_dirty && !_initializing) RefreshData(); }

        // ---------------------------------------------------------------- data, sorting and grouping

        public void RefreshData()
        {
            _dirty = false;
            var source = GridControl?.GetRows();
            var rows = source == null ? new List<object>() : source.Cast<object>().Where(r => r != null).ToList();
            var sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
            var groupCount = Math.Min(GroupCount, sorts.Count);
            var keys = new List<Func<object, object>>();
            var orders = new List<ColumnSortOrder>();
            for (var i = 0; i < sorts.Count; i++)
            {
                var column = sorts[i].Column;
                if (i < groupCount) { keys.Add(r => GroupKey(column, GetValue(r, column.FieldName))); orders.Add(sorts[i].SortOrder); }
                keys.Add(r => GetValue(r, column.FieldName));
                orders.Add(sorts[i].SortOrder);
            }
            var indexed = rows.Select((r, i) => new { r, i }).ToList();
            indexed.Sort((a, b) =>
            {
                for (var k = 0; k < keys.Count; k++)
                {
                    var c = CompareValues(keys[k](a.r), keys[k](b.r));
                    if (c != 0) return orders[k] == ColumnSortOrder.Descending ? -c : c;
                }
                return a.i.CompareTo(b.i);
            });
            _rows = indexed.Select(x => x.r).ToList();

            _groups.Clear();
            var handle = -1;
            void Build(Group parent, int first, int count, int level)
            {
                var column = sorts[level].Column;
                var siblings = parent?.Children ?? _groups;
                for (var i = first; i < first + count;)
                {
                    var key = GroupKey(column, GetValue(_rows[i], column.FieldName));
                    var end = i + 1;
                    while (end < first + count && CompareValues(GroupKey(column, GetValue(_rows[end], column.FieldName)), key) == 0) end++;
                    var group = new Group
                    {
                        Handle = handle--, Level = level, First = i, Count = end - i, Column = column, Key = key, Parent = parent,
                        Value = GetValue(_rows[i], column.FieldName),
                        Path = (parent?.Path ?? "") + "/" + Convert.ToString(key),
                    };
                    siblings.Add(group);
                    if (level + 1 < groupCount) Build(group, i, end - i, level + 1);
                    i = end;
                }
            }
            if (groupCount > 0 && _rows.Count > 0) Build(null, 0, _rows.Count, 0);

            _selected.RemoveWhere(h => h >= _rows.Count || h < 0 && FindGroup(h) == null);
            if (_focused >= _rows.Count || _focused < 0 && FindGroup(_focused) == null) _focused = GridControl.InvalidRowHandle;
            Populate();
        }

        private static object GroupKey(GridColumn column, object value)
        {
            return column.GroupInterval == ColumnGroupInterval.DateRange && value is DateTime date ? -(int)DateRange(date) : value;
        }

        private enum DateRanges { Today, Yesterday, LastWeek, TwoWeeksAgo, ThreeWeeksAgo, LastMonth, Older }
        private static readonly string[] DateRangeTexts = { "Today", "Yesterday", "Last Week", "Two Weeks Ago", "Three Weeks Ago", "Last Month", "Older" };

        private static DateRanges DateRange(DateTime date)
        {
            var today = DateTime.Today;
            var days = (today - date.Date).TotalDays;
            if (days <= 0) return DateRanges.Today;
            if (days <= 1) return DateRanges.Yesterday;
            if (days <= 7) return DateRanges.LastWeek;
            if (days <= 14) return DateRanges.TwoWeeksAgo;
            if (days <= 21) return DateRanges.ThreeWeeksAgo;
            return date >= new DateTime(today.Year, today.Month, 1).AddMonths(-1) ? DateRanges.LastMonth : DateRanges.Older;
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        private object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, false);
            if (property != null) return property.GetValue(row);
            return _unbound.TryGetValue(row, out var values) && values.TryGetValue(fieldName, out var value) ? value : null;
        }

        private string GetDisplayText(object row, GridColumn column)
        {
            var value = GetValue(row, column.FieldName);
            return value is Image ? "" : column.DisplayFormat.Format(value);
        }

        private Group FindGroup(int handle)
        {
            Group Find(List<Group> groups)
            {
                foreach (var g in groups)
                {
                    if (g.Handle == handle) return g;
                    var inner = Find(g.Children);
                    if (inner != null) return inner;
                }
                return null;
            }
            return handle < 0 ? Find(_groups) : null;
        }

        private IEnumerable<Group> AllGroups()
        {
            var stack = new Stack<Group>(_groups.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                yield return g;
                for (var i = g.Children.Count - 1; i >= 0; i--) stack.Push(g.Children[i]);
            }
        }

        private List<GridColumn> VisibleColumns()
        {
            var grouped = SortInfo.Take(GroupCount).Select(s => s.Column).ToList();
            return Columns.Where(c => c.Visible && (OptionsView.ShowGroupedColumns || !grouped.Contains(c)))
                .OrderBy(c => c.VisibleIndex).ToList();
        }

        // ---------------------------------------------------------------- showing the rows

        private int HandleAt(int gridRow) => gridRow >= 0 && gridRow < _visible.Count ? _visible[gridRow] : GridControl.InvalidRowHandle;

        private bool IsExpanded(Group g) => _expanded.TryGetValue(g.Path, out var e) && e;

        private void Populate()
        {
            _visible.Clear();
            void Add(Group g)
            {
                _visible.Add(g.Handle);
                if (!IsExpanded(g)) return;
                if (g.Children.Count > 0) foreach (var c in g.Children) Add(c);
                else for (var i = g.First; i < g.First + g.Count; i++) _visible.Add(i);
            }
            if (_groups.Count > 0) foreach (var g in _groups) Add(g);
            else for (var i = 0; i < _rows.Count; i++) _visible.Add(i);

            var grid = Grid;
            if (grid == null) return;
            _syncing = true;
            try
            {
                var columns = VisibleColumns();
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                grid.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceOddRow ? Color.FromArgb(242, 242, 248) : Color.Empty;
                GridControl.GroupPanel.Visible = OptionsView.ShowGroupPanel;
                GridControl.GroupPanel.Text = GroupCount > 0 && SortInfo.Count > 0
                    ? string.Join(" > ", SortInfo.Take(GroupCount).Select(s => s.Column.Caption)) : GroupPanelText;
                void ClearRows() => ((GridControl.GridBox)grid).ClearRowsAndSelection();
                if (!grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Tag).SequenceEqual(columns))
                {
                    ClearRows();
                    grid.Columns.Clear();
                    foreach (var column in columns) grid.Columns.Add(CreateGridColumn(column));
                }
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    var sort = SortInfo.FirstOrDefault(s => s.Column == c.Tag);
                    c.HeaderCell.SortGlyphDirection = sort == null ? SortOrder.None : sort.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
                }
                ClearRows();
                foreach (var handle in _visible)
                {
                    var index = grid.Rows.Add();
                    var row = grid.Rows[index];
                    var appearance = new AppearanceObject { Font = grid.Font };
                    if (handle >= 0)
                    {
                        for (var i = 0; i < columns.Count; i++)
                        {
                            var value = GetValue(_rows[handle], columns[i].FieldName);
                            var cell = row.Cells[i];
                            cell.Value = cell is DataGridViewImageCell || cell is DataGridViewCheckBoxCell ? value : GetDisplayText(_rows[handle], columns[i]);
                            foreach (var rule in FormatRules.Where(r => r.Column == columns[i] && r.Rule != null && r.Rule.Matches(value)))
                            {
                                if (!rule.Rule.Appearance.ForeColor.IsEmpty) cell.Style.ForeColor = rule.Rule.Appearance.ForeColor;
                                if (!rule.Rule.Appearance.BackColor.IsEmpty && rule.Rule.Appearance.Options.UseBackColor) cell.Style.BackColor = rule.Rule.Appearance.BackColor;
                            }
                        }
                    }
                    else
                    {
                        row.ReadOnly = true;
                        appearance.BackColor = Color.FromArgb(228, 228, 236);
                    }
                    RowStyle?.Invoke(this, new RowStyleEventArgs(handle, appearance));
                    if (appearance.Font != null && appearance.Font != grid.Font) row.DefaultCellStyle.Font = appearance.Font;
                    if (!appearance.ForeColor.IsEmpty) row.DefaultCellStyle.ForeColor = appearance.ForeColor;
                    if (!appearance.BackColor.IsEmpty) row.DefaultCellStyle.BackColor = appearance.BackColor;
                }
                var focusedRow = _visible.IndexOf(_focused);
                if (focusedRow >= 0 && grid.Columns.Count > 0) grid.CurrentCell = grid.Rows[focusedRow].Cells[0];
                else if (_visible.Count > 0 && grid.CurrentCell != null) _focused = HandleAt(grid.CurrentCell.RowIndex);
                grid.ClearSelection();
                for (var i = 0; i < _visible.Count; i++)
                    if (_selected.Contains(_visible[i])) grid.Rows[i].Selected = true;
            }
            finally { _syncing = false; }
            grid.Invalidate();
        }

        private DataGridViewColumn CreateGridColumn(GridColumn column)
        {
            var property = _rows.Count > 0 ? TypeDescriptor.GetProperties(_rows[0]).Find(column.FieldName, false) : null;
            DataGridViewColumn result;
            if (column.ColumnEdit is RepositoryItemPictureEdit || property != null && typeof(Image).IsAssignableFrom(property.PropertyType))
                result = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Normal, DefaultCellStyle = { NullValue = null } };
            else if (property != null && property.PropertyType == typeof(bool))
                result = new DataGridViewCheckBoxColumn();
            else
                result = new DataGridViewTextBoxColumn();
            result.Tag = column;
            result.Name = column.Name ?? column.FieldName;
            result.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : "";
            result.ToolTipText = column.ToolTip ?? "";
            result.SortMode = DataGridViewColumnSortMode.Programmatic;
            result.ReadOnly = !column.OptionsColumn.AllowEdit;
            result.MinimumWidth = Math.Max(2, column.MinWidth);
            if (column.MaxWidth > 0 && column.MaxWidth >= column.MinWidth)
            {
                result.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                result.Width = Math.Min(column.Width, column.MaxWidth);
            }
            else result.FillWeight = Math.Max(1, column.Width);
            if (column.AppearanceCell.Options.UseTextOptions)
                result.DefaultCellStyle.Alignment = column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                    : DataGridViewContentAlignment.MiddleLeft;
            return result;
        }

        private string GroupRowText(Group g, out string valueText)
        {
            valueText = g.Column.GroupInterval == ColumnGroupInterval.DateRange && g.Value is DateTime date
                ? DateRangeTexts[(int)DateRange(date)]
                : g.Column.GroupFormat.FormatType != FormatType.None ? g.Column.GroupFormat.Format(g.Key) : g.Column.DisplayFormat.Format(g.Key);
            // Count is the summary the tree uses.
            var summaries = GroupSummary.Where(s => s.SummaryType == SummaryItemType.Count).Select(s => string.Format(s.DisplayFormat ?? "{0}", g.Count));
            return string.Format(GroupFormat.Replace("[#image]", ""), g.Column.Caption, valueText, string.Join(" ", summaries)).Trim();
        }

        private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var handle = HandleAt(e.RowIndex);
            if (handle >= 0 || handle == GridControl.InvalidRowHandle) return;
            var g = FindGroup(handle);
            if (g == null) return;
            var info = new GridGroupRowInfo { Column = g.Column };
            info.GroupText = GroupRowText(g, out var valueText);
            info.GroupValueText = valueText;
            CustomDrawGroupRow?.Invoke(this, new RowObjectCustomDrawEventArgs(info));
            var grid = (DataGridView)sender;
            var bounds = new Rectangle(e.RowBounds.X, e.RowBounds.Y, grid.DisplayRectangle.Width, e.RowBounds.Height - 1);
            var selected = grid.Rows[e.RowIndex].Selected;
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : grid.Rows[e.RowIndex].DefaultCellStyle.BackColor))
                e.Graphics.FillRectangle(back, bounds);
            var font = grid.Rows[e.RowIndex].DefaultCellStyle.Font ?? grid.Font;
            var x = bounds.X + 4 + g.Level * 16;
            var glyph = new Rectangle(x, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, glyph);
            e.Graphics.DrawLine(SystemPens.ControlText, glyph.X + 2, glyph.Y + 4, glyph.X + 6, glyph.Y + 4);
            if (!IsExpanded(g)) e.Graphics.DrawLine(SystemPens.ControlText, glyph.X + 4, glyph.Y + 2, glyph.X + 4, glyph.Y + 6);
            using (var bold = new Font(font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, info.GroupText, bold, new Rectangle(x + 14, bounds.Y, bounds.Width - x - 14, bounds.Height),
                    selected ? SystemColors.HighlightText : grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor.IsEmpty ? SystemColors.ControlText : grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var handle = HandleAt(e.RowIndex);
            var grid = (DataGridView)sender;
            var cellBounds = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var location = new Point(cellBounds.X + e.X + grid.Left, cellBounds.Y + e.Y + grid.Top);
            if (handle < 0)
            {
                var g = FindGroup(handle);
                if (g != null && location.X - grid.Left < 4 + g.Level * 16 + 14) Later(() => ToggleGroup(handle));
                return;
            }
            var column = e.ColumnIndex >= 0 ? (GridColumn)grid.Columns[e.ColumnIndex].Tag : null;
            var args = new MouseEventArgs(e.Button, e.Clicks, location.X, location.Y, e.Delta);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(args, handle, column == null ? null : GetRowCellValue(handle, column)));
        }

        private void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            var column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            var existing = SortInfo.FirstOrDefault(s => s.Column == column);
            if (existing != null && SortInfo.IndexOf(existing) < GroupCount)
                existing.SortOrder = existing.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            else
            {
                var order = existing != null && existing.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                while (SortInfo.Count > GroupCount) SortInfo.RemoveAt(SortInfo.Count - 1);
                SortInfo.Add(new GridColumnSortInfo(column, order));
            }
            Later(RefreshData);
        }

        /// <summary>Runs after the DataGridView has finished the mouse event: Mono's grid fails when its rows are rebuilt inside one.</summary>
        private void Later(Action action) => Grid.BeginInvoke(action);

        // ---------------------------------------------------------------- selection and focus

        private void OnGridSelectionChanged()
        {
            if (_syncing) return;
            // The DataGridView also selects rows by itself (e.g. when its handle is made); only the user's clicks and keys count.
            if (!((GridControl.GridBox)Grid).UserInput) { ShowSelection(); return; }
            var now = new HashSet<int>(Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => HandleAt(r.Index)));
            var shown = new HashSet<int>(_visible);
            var changes = _selected.Where(h => shown.Contains(h) && !now.Contains(h)).Select(h => (h, CollectionChangeAction.Remove))
                .Concat(now.Where(h => !_selected.Contains(h)).Select(h => (h, CollectionChangeAction.Add))).ToList();
            foreach (var (h, action) in changes)
            {
                if (action == CollectionChangeAction.Add) _selected.Add(h); else _selected.Remove(h);
            }
            foreach (var (h, action) in changes) RaiseSelectionChanged(action, h);
        }

        private void RaiseSelectionChanged(CollectionChangeAction action, int handle)
        {
            if (_selectionLock > 0) { _selectionChangedInLock = true; return; }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, handle));
        }

        private void ShowSelection()
        {
            var grid = Grid;
            if (grid == null || _selectionLock > 0) return;
            _syncing = true;
            try
            {
                for (var i = 0; i < _visible.Count && i < grid.Rows.Count; i++)
                    grid.Rows[i].Selected = _selected.Contains(_visible[i]);
            }
            finally { _syncing = false; }
        }

        private void SetSelected(int handle, bool selected)
        {
            Ensure();
            if (handle == GridControl.InvalidRowHandle || (selected ? !_selected.Add(handle) : !_selected.Remove(handle))) return;
            ShowSelection();
            RaiseSelectionChanged(selected ? CollectionChangeAction.Add : CollectionChangeAction.Remove, handle);
        }

        public int[] GetSelectedRows()
        {
            Ensure();
            var order = AllGroups().Select(g => g.Handle).Concat(Enumerable.Range(0, _rows.Count)).ToList();
            return _selected.OrderBy(h => order.IndexOf(h)).ToArray();
        }

        public int SelectedRowsCount { get { Ensure(); return _selected.Count; } }
        public void SelectRow(int rowHandle) => SetSelected(rowHandle, true);
        public void UnselectRow(int rowHandle) => SetSelected(rowHandle, false);

        public void ClearSelection()
        {
            Ensure();
            if (_selected.Count == 0) return;
            _selected.Clear();
            ShowSelection();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        /// <summary>Selects the shown rows from one handle to the other (either order).</summary>
        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            Ensure();
            int a = _visible.IndexOf(startRowHandle), b = _visible.IndexOf(endRowHandle);
            if (a < 0 || b < 0) return;
            for (var i = Math.Min(a, b); i <= Math.Max(a, b); i++) _selected.Add(_visible[i]);
            ShowSelection();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void BeginSelection() => _selectionLock++;

        public void EndSelection()
        {
            if (_selectionLock > 0 && --_selectionLock == 0) ShowSelection();
            if (_selectionLock == 0 && _selectionChangedInLock)
            {
                _selectionChangedInLock = false;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
            }
        }

        public int FocusedRowHandle
        {
            get { Ensure(); return _focused; }
            set
            {
                Ensure();
                if (value >= _rows.Count || value < 0 && FindGroup(value) == null) return;
                _focused = value;
                if (!OptionsSelection.MultiSelect || !_selected.Contains(value)) { _selected.Clear(); _selected.Add(value); }
                var hidden = false;
                for (var g = ParentGroup(value); g != null; g = g.Parent)
                    if (!IsExpanded(g)) { _expanded[g.Path] = true; hidden = true; }
                if (hidden || Grid == null) { Populate(); return; }
                _syncing = true;
                try { if (Grid.Columns.Count > 0) Grid.CurrentCell = Grid.Rows[_visible.IndexOf(value)].Cells[0]; }
                finally { _syncing = false; }
                ShowSelection();
            }
        }

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        // ---------------------------------------------------------------- rows and cells

        /// <summary>The number of rows shown (group rows and the data rows of expanded groups).</summary>
        public int RowCount { get { Ensure(); return _groups.Count > 0 ? _visible.Count : _rows.Count; } }
        public int DataRowCount { get { Ensure(); return _rows.Count; } }

        public object GetRow(int rowHandle)
        {
            Ensure();
            return rowHandle >= 0 && rowHandle < _rows.Count ? _rows[rowHandle] : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            Ensure();
            if (rowHandle < 0) { var g = FindGroup(rowHandle); return g != null && g.Column.FieldName == fieldName ? g.Value : null; }
            return GetValue(GetRow(rowHandle), fieldName);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return "";
            var value = GetRowCellValue(rowHandle, column);
            return value is Image ? "" : column.DisplayFormat.Format(value);
        }

        /// <summary>Writes the value into the row's property (converted to its type); a field without a property is kept by the view.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, false);
            if (property == null)
            {
                if (!_unbound.TryGetValue(row, out var values)) _unbound[row] = values = new Dictionary<string, object>();
                values[fieldName] = value;
            }
            else if (!property.IsReadOnly)
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(row, value == null || type.IsInstanceOfType(value) ? value
                    : value is string text && type != typeof(string) ? TypeDescriptor.GetConverter(type).ConvertFromString(text)
                    : Convert.ChangeType(value, type));
            }
            DataChanged();
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column.FieldName, value);

        public int TopRowIndex
        {
            get => Grid != null && Grid.FirstDisplayedScrollingRowIndex >= 0 ? Grid.FirstDisplayedScrollingRowIndex : 0;
            set { Ensure(); if (Grid != null && value >= 0 && value < Grid.Rows.Count) Grid.FirstDisplayedScrollingRowIndex = value; }
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            Ensure();
            var info = new GridHitInfo();
            if (Grid == null) return info;
            var hit = Grid.HitTest(point.X - Grid.Left, point.Y - Grid.Top);
            if (hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader))
            {
                info.InRow = true;
                info.RowHandle = HandleAt(hit.RowIndex);
            }
            return info;
        }

        // ---------------------------------------------------------------- groups

        public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;

        private Group ParentGroup(int rowHandle)
        {
            if (rowHandle < 0) return FindGroup(rowHandle)?.Parent;
            return AllGroups().Where(g => g.Children.Count == 0 && rowHandle >= g.First && rowHandle < g.First + g.Count).FirstOrDefault();
        }

        private bool GetRowExpanded(int rowHandle) { Ensure(); var g = FindGroup(rowHandle); return g != null && IsExpanded(g); }

        private void SetRowExpanded(int rowHandle, bool expanded)
        {
            Ensure();
            var g = FindGroup(rowHandle);
            if (g == null) return;
            _expanded[g.Path] = expanded;
            Populate();
        }

        public void ExpandGroupRow(int rowHandle) => SetRowExpanded(rowHandle, true);
        private void ToggleGroup(int rowHandle) => SetRowExpanded(rowHandle, !GetRowExpanded(rowHandle));

        public void ExpandAllGroups() { Ensure(); foreach (var g in AllGroups()) _expanded[g.Path] = true; Populate(); }
        public void CollapseAllGroups() { Ensure(); foreach (var g in AllGroups()) _expanded[g.Path] = false; Populate(); }
    }
}
