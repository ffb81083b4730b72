using System;

namespace ValteTra.Core.EventSystem
{
    /// <summary>
    /// This enum is used to decide whether an element has been added, edited or deleted in the database
    /// </summary>
    public enum EventType
    {
        //
        // Import type events
        //
        ImportAdded,
        ImportEdited,
        ImportDeleted,

        //
        // Export type events
        //
        ExportAdded,
        ExportEdited,
        ExportDeleted,

        //
        // Key type events
        //
        KeyImported,
        /// <summary>
        /// The argument arrives as object, so listeners must cast it according to the event type
        /// they receive.
        /// </summary>
        KeyEdited,
        KeyDeleted,
        /// <summary>
        /// Add new members after KeyExported. Values are implicit and run from zero, so inserting
        /// one earlier shifts the number of every later member.
        /// </summary>
        KeyExported
    };
    
    /// <summary>
    /// This interface is used to create eventlisteners
    /// </summary>
    public interface IEventListener {
        /// <summary>
        /// This receives events if the event was triggered
        /// </summary>
        /// <param name="eventType">The type of the event</param>
        /// <param name="argument">The argument of the event</param>
        void Receive(EventType eventType, object argument);

        /// <summary>
        /// This property gives an unique ID to an eventlistener instance
        /// </summary>
        Guid UniqueId { get; set; }
    }
}
