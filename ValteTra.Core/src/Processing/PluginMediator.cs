/*
 * Abstract contract for registering an object for an event type and triggering notification.
 */
namespace ValteTra.Core.Processing
{
    public abstract class PluginMediator
    {
        public abstract void Register(string eventType, object toBeInformed);
        public abstract void Notify();
    }
}
