using System.Collections.Generic;

namespace ValteTra.Core.ObserverPattern
{
    /// <summary>
    /// Class ObserverSubject.
    /// </summary>
    public abstract class ObserverSubject
    {
        /// <summary>
        /// The observers
        /// </summary>
        private List<Observer> _observers = new List<Observer>();

        /// <summary>
        /// The message
        /// </summary>
        protected string Message;

        /// <summary>
        /// Attaches the specified observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void Attach(Observer observer)
        {
            // Duplicates are allowed, so an observer attached twice gets every message twice.
            _observers.Add(observer);
        }

        /// <summary>
        /// Detaches the specified observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void Detach(Observer observer)
        {
            _observers.Remove(observer);
        }

        /// <summary>
        /// Notifies this instance.
        /// </summary>
        public void Notify()
        {
            // Observers run in attach order and all get the current Message. Attaching or
            // detaching inside Update throws, because List.ForEach rejects changes to the list.
            _observers.ForEach(delegate(Observer observer)
            {
                observer.Update(Message);
            });
        }
    }
}
