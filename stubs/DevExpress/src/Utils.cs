// Stand-in for DevExpress WinForms (DevExpress.Utils): written from the callers in this tree.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Center }
    public enum WordWrap { Default, Wrap }
    public enum FormatType { None, DateTime }

    /// <summary>Format settings: FormatString is applied as a .NET format when FormatType is not None.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        internal string Format(object value)
        {
            if (value == null) return "";
            if (FormatType != FormatType.None && FormatString != "" && value is IFormattable f)
            {
                try { return f.ToString(FormatString, null); } catch (FormatException) { }
            }
            return value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment _hAlignment;
        private WordWrap _wordWrap;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get => _hAlignment; set { _hAlignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public WordWrap WordWrap { get => _wordWrap; set { _wordWrap = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    /// <summary>Colours and font of an element; the owning control applies them when they change.</summary>
    public class AppearanceObject
    {
        private Color _backColor = Color.Empty, _foreColor = Color.Empty;
        private Font _font;
        internal event EventHandler Changed;

        public AppearanceObject() { TextOptions.Changed += (s, e) => OnChanged(); }

        public Color BackColor { get => _backColor; set { _backColor = value; OnChanged(); } }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; OnChanged(); } }
        public Font Font { get => _font; set { _font = value; OnChanged(); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>Copies the set values onto a plain control.</summary>
        internal void ApplyTo(Control control)
        {
            if (!_backColor.IsEmpty) control.BackColor = _backColor;
            if (!_foreColor.IsEmpty) control.ForeColor = _foreColor;
            if (_font != null) control.Font = _font;
        }

        internal static ContentAlignment ToContent(HorzAlignment h) =>
            h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
    }
}

// Namespaces the tree imports without using any of their types.
namespace DevExpress.Mvvm.Native { internal static class NamespaceMarker { } }
namespace DevExpress.LookAndFeel { internal static class NamespaceMarker { } }
namespace DevExpress.DataProcessing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGauges.Core.Base { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI { internal static class NamespaceMarker { } }
