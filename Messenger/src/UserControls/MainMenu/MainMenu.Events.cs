/*
 * Declares delegate types for tree drag-drop and data-source-changed events, each taking a sender
 * and typed args.
 */
using Messenger.UserControls.MainMenu;
namespace Messenger.UserControls.MainMenu
{
    public delegate void UcTreeDragDropEventHandler(object sender, UcTreeDragDropEventArgs e);
    public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs e);
}
