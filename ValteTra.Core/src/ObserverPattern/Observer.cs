namespace ValteTra.Core.ObserverPattern
{
    /// <summary>
    /// Class Observer.
    /// </summary>
    public abstract class Observer
    {
        /// <summary>
        /// Updates the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public abstract void Update(string message);
    }
}
