/*
 * A server object with a method that publishes string messages and an event that carries arriving
 * messages.
 */
namespace ValteTra.Core.RPC
{
    public delegate void MessageArrivedEvent(string message);

    public interface IServerObject
    {
        event MessageArrivedEvent MessageArrived;
        void PublishMessage(string message);
    }
}
