/*
 * Menu entries with implicit values from Inbox at 0 to WpfControl at 12, so reordering them
 * changes their numbers.
 */
namespace Messenger.UserControls.MainMenu
{
    public enum MenuItems
    {
        Inbox,
        Inbound,
        Outbound,
        Overview,
        Recipients,
        Server,
        CreateConfiguration,
        ExportOwnKey,
        Protocoll,
        Settings,
        Tasks,
        HealthCheck,
        WpfControl
    }
}
