/*
 * Plugin entry point, handed the bar manager at application startup to add items.
 */
namespace Messenger.Api.Interfaces
{
    public interface IMessengerPlugin
    {
        void ApplicationStartup(IMenuBarManager menuManager);
    }
}
