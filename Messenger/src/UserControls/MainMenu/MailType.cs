/*
 * Mail folder kinds with fixed values 0 to 3, so the default value is Inbox.
 */
namespace Messenger.UserControls.MainMenu
{
    public enum MailType
    {
        Inbox = 0,
        Deleted = 1,
        Sent = 2,
        Draft = 3
    }
}
