/*
 * Dispatches events by type to registered listeners through a lazily created process-wide
 * instance, which keeps a list of listeners for each event type. Listeners are called
 * synchronously in registration order, and an event type with no registrations is ignored. A small
 * Main registers one listener and fires one registered and one unregistered event.
 */
using System.Collections.Generic;

namespace ValteTra.Core.EventSystem
{
    public class EventManager
    {
        private static EventManager _instance;

        private readonly Dictionary<EventType, List<IEventListener>> _eventListener;

        public static EventManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EventManager();
                }
                return _instance;
            }
        }

        private EventManager()
        {
            _eventListener = new Dictionary<EventType, List<IEventListener>>();
        }

        /// <summary>
        /// Duplicates are not checked, so a listener registered twice receives each event twice.
        /// </summary>
        public void Register(EventType eventType, IEventListener listener)
        {
            if (!_eventListener.ContainsKey(eventType))
            {
                _eventListener.Add(eventType, new List<IEventListener>());
            }
            _eventListener[eventType].Add(listener);
        }

        /// <summary>
        /// List.Remove drops only the first matching entry, and unknown types or listeners are
        /// ignored.
        /// </summary>
        public void Unregister(EventType eventType, IEventListener listener)
        {
            if (_eventListener.ContainsKey(eventType))
            {
                _eventListener[eventType].Remove(listener);
            }
        }

        public void FireEvent(EventType eventType)
        {
            if (_eventListener.ContainsKey(eventType))
            {
                // Unlike the overload with a parameter, this passes null as the argument and does
                // not skip null entries. If a listener registers or unregisters for the same type
                // during dispatch, the enumeration throws.
                _eventListener[eventType].ForEach(item => item.Receive(eventType, null));
            }
        }

        public void FireEvent(EventType eventType, object parameter)
        {
            if (_eventListener.ContainsKey(eventType))
            {
                var listener = _eventListener[eventType];
                foreach (var eventListener in listener)
                {
                    if (eventListener != null)
                    {
                        eventListener.Receive(eventType, parameter);
                    }
                }
            }
        }
    }

    public static class EventManagerTest
    {
        public static void Main(string[] args)
        {
            var listener = new ImportEventListener();

            EventManager.Instance.Register(EventType.ImportAdded, listener);
            EventManager.Instance.Register(EventType.ImportDeleted, listener);
            EventManager.Instance.Register(EventType.ImportEdited, listener);
            EventManager.Instance.FireEvent(EventType.ImportAdded, null);

            EventManager.Instance.FireEvent(EventType.ExportDeleted, null);
        }
    }
}
