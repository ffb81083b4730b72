// Stand-in for DevExpress WinForms (DevExpress.XtraEditors and its Controls, Repository and DXErrorProvider namespaces):
// plain WinForms controls with the members this tree uses, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    [Flags]
    public enum ButtonPredefines { Ellipsis = 1, Combo = 2, Delete = 4, OpenEdit = 8, Search = 16, Clear = 32 }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        internal ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; the editor that owns them applies them when they change.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal event EventHandler Changed;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public RepositoryItem() { Appearance.Changed += (s, e) => OnChanged(); }
        private protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public void BeginInit() { }
        public void EndInit() => OnChanged();
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char _passwordChar;
        public char PasswordChar { get => _passwordChar; set { _passwordChar = value; OnChanged(); } }
        public string NullValuePrompt { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemMRUEdit : RepositoryItemButtonEdit
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _nullText = "[EditValue is null]";
        public object DataSource { get => _dataSource; set { _dataSource = value; OnChanged(); } }
        public string NullText { get => _nullText; set { _nullText = value; OnChanged(); } }
        private XtraGrid.Views.Grid.GridView _popupView;
        public XtraGrid.Views.Grid.GridView PopupView { get => _popupView; set { _popupView = value; OnChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";
        public string Caption { get => _caption; set { _caption = value ?? ""; OnChanged(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public bool SingleClick { get; set; }
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public int EditValueChangedDelay { get; set; }
    }

    public class ClearButton : EditorButton { public ClearButton() : base(ButtonPredefines.Clear) { } }
    public class SearchButton : EditorButton { public SearchButton() : base(ButtonPredefines.Search) { } }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>A rule that decides whether a control's value is valid.</summary>
    public class ValidationRule
    {
        public virtual bool Validate(Control control, object value) => true;
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, BeforeText }
    public enum LabelAutoSizeMode { Default, Vertical }
    public enum FormatCondition { None, Equal }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>A form; Appearance and the Store properties set its colours and background.</summary>
    public class XtraForm : Form
    {
        public XtraForm() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image BackgroundImageStore { get => BackgroundImage; set => BackgroundImage = value; }
        public ImageLayout BackgroundImageLayoutStore { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }
    }

    public class FormatConditionRuleValue
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatCondition Condition { get; set; }
        public object Value1 { get; set; }

        internal bool Matches(object value)
        {
            var equal = Equals(value, Value1) || value != null && Value1 != null && value.ToString() == Value1.ToString();
            return Condition == FormatCondition.Equal && equal;
        }
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button _owner;
        private ImageLocation _location;
        internal SimpleButtonImageOptions(Button owner) { _owner = owner; }
        public Image Image { get => _owner.Image; set => _owner.Image = value; }
        public ImageLocation Location
        {
            get => _location;
            set
            {
                _location = value;
                _owner.ImageAlign = value == ImageLocation.MiddleLeft || value == ImageLocation.BeforeText ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                _owner.TextImageRelation = value == ImageLocation.MiddleLeft || value == ImageLocation.BeforeText ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
            }
        }
    }

    /// <summary>A push button. With AllowHtmlDraw the HTML tags of the text are not shown.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; }
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public ImageLocation ImageLocation { get => ImageOptions.Location; set => ImageOptions.Location = value; }
        public override string Text
        {
            get => base.Text;
            set => base.Text = AllowHtmlDraw == DefaultBoolean.True && value != null ? Regex.Replace(value, "<[^>]+>", "") : value;
        }
    }

    /// <summary>A push button that stays down while Checked.</summary>
    public class CheckButton : CheckBox
    {
        public CheckButton() { base.Appearance = System.Windows.Forms.Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; }
    }

    /// <summary>A label; Appearance sets its font, colours and alignment.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                TextAlign = AppearanceObject.ToContent(Appearance.TextOptions.HAlignment);
            };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get; set; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get => _autoSizeMode;
            set { _autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default; }
        }
    }

    /// <summary>Base of the editors: a control hosting one plain input control; EditValue is its value.</summary>
    public abstract class BaseEdit : Control, ISupportInitialize
    {
        private protected readonly Control Editor;
        private protected readonly RepositoryItem Item;
        private bool _inited;

        protected BaseEdit()
        {
            Item = CreateRepositoryItem();
            Editor = CreateEditor();
            Editor.Dock = DockStyle.Fill;
            Editor.MouseEnter += (s, e) => OnMouseEnter(e);
            Editor.MouseLeave += (s, e) => OnMouseLeave(e);
            Editor.Click += (s, e) => OnClick(e);
            Editor.DoubleClick += (s, e) => OnDoubleClick(e);
            Editor.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(Editor);
            Item.Changed += (s, e) => ApplyProperties();
            _inited = true;
            ApplyProperties();
        }

        private protected abstract RepositoryItem CreateRepositoryItem();
        private protected abstract Control CreateEditor();
        private protected virtual void ApplyProperties()
        {
            if (_inited && Item.Appearance.Options.UseBackColor && !Item.Appearance.BackColor.IsEmpty) Editor.BackColor = Item.Appearance.BackColor;
        }

        public event EventHandler EditValueChanged;
        public abstract object EditValue { get; set; }
        private protected void RaiseEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        public override string Text { get => Editor?.Text ?? ""; set { if (Editor != null) Editor.Text = value; } }
        protected override Size DefaultSize => new Size(100, 20);
        public void BeginInit() { }
        public void EndInit() => ApplyProperties();
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() { Editor.TextChanged += (s, e) => { OnTextChanged(e); RaiseEditValueChanged(); }; }
        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)Item;
        private protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        private protected override Control CreateEditor() => new TextBox();
        public override object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
        private protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Editor is TextBox box) box.PasswordChar = Properties.PasswordChar;
        }
    }

    /// <summary>A text box with buttons beside it; a button click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttons = new List<Button>();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)Item;
        private protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public event ButtonPressedEventHandler ButtonClick;

        private protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Editor == null) return;
            foreach (var b in _buttons) { Controls.Remove(b); b.Dispose(); }
            _buttons.Clear();
            foreach (var editorButton in Properties.Buttons)
            {
                // A combo box brings its own drop-down arrow.
                if (Editor is ComboBox && (editorButton.Kind & ButtonPredefines.Combo) != 0) continue;
                var kind = editorButton.Kind;
                var button = new Button
                {
                    Dock = DockStyle.Right, Width = 26, TabStop = false, Padding = Padding.Empty,
                    Text = kind.HasFlag(ButtonPredefines.Delete) || kind.HasFlag(ButtonPredefines.Clear) ? "x"
                        : kind.HasFlag(ButtonPredefines.Combo) ? "v" : kind.HasFlag(ButtonPredefines.Search) ? "?" : "...",
                };
                button.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(editorButton));
                _buttons.Add(button);
                Controls.Add(button);
            }
        }
    }

    /// <summary>A text box with a drop-down of recently entered values (Properties.Items).</summary>
    public class MRUEdit : ButtonEdit
    {
        public MRUEdit()
        {
            var combo = (ComboBox)Editor;
            combo.DropDown += (s, e) => { combo.Items.Clear(); combo.Items.AddRange(Properties.Items.ToArray()); };
            combo.Validated += (s, e) =>
            {
                if (combo.Text != "" && !Properties.Items.Contains(combo.Text)) Properties.Items.Insert(0, combo.Text);
            };
        }
        public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)Item;
        private protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMRUEdit();
        private protected override Control CreateEditor() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
    }

    /// <summary>
    /// Picks one row of Properties.DataSource from a drop-down list; EditValue is the row object itself (null shows
    /// Properties.NullText). A row is shown by the visible columns of Properties.PopupView (else DisplayMember, else ToString).
    /// </summary>
    public class SearchLookUpEdit : ButtonEdit
    {
        private object _editValue;
        private bool _filling;

        private sealed class Entry
        {
            public object Row; public string Text;
            public override string ToString() => Text;
        }

        public SearchLookUpEdit()
        {
            var combo = (ComboBox)Editor;
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (_filling || combo.SelectedItem == null) return;
                SetValue(((Entry)combo.SelectedItem).Row);
            };
        }

        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)Item;
        private protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSearchLookUpEdit();
        private protected override Control CreateEditor() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public override object EditValue { get => _editValue; set { SetValue(value); SelectCurrent(); } }
        public override string Text { get => ((ComboBox)Editor)?.Text ?? ""; set { } }

        private void SetValue(object value)
        {
            if (Equals(_editValue, value)) return;
            _editValue = value;
            RaiseEditValueChanged();
        }

        private void SelectCurrent()
        {
            var combo = (ComboBox)Editor;
            _filling = true;
            var index = -1;
            for (var i = 0; i < combo.Items.Count; i++)
                if (Equals(((Entry)combo.Items[i]).Row, _editValue)) { index = i; break; }
            combo.SelectedIndex = index;
            _filling = false;
        }

        private protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!(Editor is ComboBox combo)) return;
            _filling = true;
            combo.Items.Clear();
            combo.Items.Add(new Entry { Row = null, Text = Properties.NullText });
            if (Properties.DataSource is IEnumerable rows)
                foreach (var row in rows) combo.Items.Add(new Entry { Row = row, Text = DisplayText(row) });
            _filling = false;
            SelectCurrent();
        }

        private string DisplayText(object row)
        {
            var properties = TypeDescriptor.GetProperties(row);
            var columns = Properties.PopupView?.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)
                .Select(c => Convert.ToString(properties.Find(c.FieldName, true)?.GetValue(row))).ToList();
            return columns != null && columns.Count > 0 ? string.Join(" | ", columns) : Convert.ToString(row);
        }
    }

    /// <summary>A check box; Properties.Caption is its text.</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit() { ((CheckBox)Editor).CheckedChanged += (s, e) => RaiseEditValueChanged(); }
        public RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)Item;
        private protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        private protected override Control CreateEditor() => new CheckBox();
        public bool Checked { get => ((CheckBox)Editor).Checked; set => ((CheckBox)Editor).Checked = value; }
        public override object EditValue { get => Checked; set => Checked = value is bool b && b; }
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
        private protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Editor != null) Editor.Text = Properties.Caption;
        }
    }

    /// <summary>A progress bar; EditValue is its position.</summary>
    public class ProgressBarControl : BaseEdit
    {
        public RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)Item;
        private protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
        private protected override Control CreateEditor() => new ProgressBar();
        public override object EditValue
        {
            get => ((ProgressBar)Editor).Value;
            set
            {
                var bar = (ProgressBar)Editor;
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value == null ? 0 : (int)Convert.ToDouble(value)));
                RaiseEditValueChanged();
            }
        }
    }
}
