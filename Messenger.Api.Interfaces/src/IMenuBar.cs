/*
 * Lets code add static, button or sub items to a bar; the manager exposes a menu bar and a status
 * bar through this same contract.
 */
using System;
using System.Drawing;

namespace Messenger.Api.Interfaces
{
    public interface IMenuBar
    {
        /// <summary>
        /// Omitting alignment gives Left, not Default.
        /// </summary>
        IBarItem AddStaticItem(string caption, Image glyph, Action<IBarItem, EventArgs> itemClick,
            BarItemAlignment alignment = BarItemAlignment.Left);

        IBarItem AddButtonItem(string caption, Image glyph, Action<IBarItem, EventArgs> itemClick,
            BarItemAlignment alignment = BarItemAlignment.Left);

        /// <summary>
        /// Its click callback receives the ISubBarItem rather than an IBarItem.
        /// </summary>
        ISubBarItem AddSubBarItem(string caption, Image glyph, Action<ISubBarItem, EventArgs> itemClick,
            BarItemAlignment alignment = BarItemAlignment.Left);
    }

    public interface IMenuBarManager
    {
        IMenuBar MenuBar { get; }

        IMenuBar StatusBar { get; }
    }
}
