/*
 * Listener that prints its runtime type name and the event type to the console and ignores the
 * argument. Each instance gets a fresh random UniqueId.
 */
using System;


namespace ValteTra.Core.EventSystem
{
    public class ImportEventListener : IEventListener
    {
        public Guid UniqueId { get; set; }

        public ImportEventListener()
        {
            UniqueId = Guid.NewGuid();
        }

        public void Receive(EventType eventType, object argument)
        {
            Console.WriteLine(GetType() + " received message with event type " + eventType);
        }
    }
}
