using System;

namespace Messenger.UserControls.MainMenu
{
    /// <summary>
    /// A menu entry dragged onto another one (argument of UcTreeDragDropEventHandler).
    /// </summary>
    public class UcTreeDragDropEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The data behind a menu entry changed (argument of DataSourceChangedEventHandler).
    /// </summary>
    public class DataSourceChangedEventArgs : EventArgs
    {
    }
}
