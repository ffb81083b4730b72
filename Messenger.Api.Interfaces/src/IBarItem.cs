/*
 * Contract for one entry on a menu or status bar: caption, image, whether that image shows, and
 * alignment.
 */
using System.Drawing;

namespace Messenger.Api.Interfaces
{
    public enum BarItemAlignment
    {
        /// <summary>
        /// Default is the zero value, so unset alignments read as Default.
        /// </summary>
        Default = 0,
        Left = 1,
        Right = 2
    }

    public interface IBarItem
    {
        string Caption { get; set; }

        Image Glyph { get; set; }

        bool GlyphVisible { get; set; }

        BarItemAlignment Alignment { get; set; }
    }

    public interface ISubBarItem
    {
    }
}
