using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Client.UI.Notifications
{
    /// <summary>
    /// In-process notifications between the client's controls and the studio layer: a publisher hands a
    /// notification object to every handler subscribed to its type, on the publisher's thread.
    /// </summary>
    public static class Notification
    {
        private static readonly Dictionary<Type, List<Delegate>> _Handlers = new Dictionary<Type, List<Delegate>>();

        public static void Subscribe<T>(Action<T> handler)
        {
            lock (_Handlers)
            {
                List<Delegate> handlers;
                if (!_Handlers.TryGetValue(typeof(T), out handlers))
                {
                    handlers = new List<Delegate>();
                    _Handlers.Add(typeof(T), handlers);
                }
                handlers.Add(handler);
            }
        }

        public static void Unsubscribe<T>(Action<T> handler)
        {
            lock (_Handlers)
            {
                List<Delegate> handlers;
                if (_Handlers.TryGetValue(typeof(T), out handlers))
                {
                    handlers.Remove(handler);
                }
            }
        }

        /// <summary>
        /// Handlers run in the order they subscribed; a handler that subscribes or unsubscribes while the
        /// notification is handed out takes effect from the next one.
        /// </summary>
        public static void Publish<T>(T notification)
        {
            Delegate[] handlers;
            lock (_Handlers)
            {
                List<Delegate> subscribed;
                if (!_Handlers.TryGetValue(typeof(T), out subscribed))
                {
                    return;
                }
                handlers = subscribed.ToArray();
            }

            foreach (Action<T> handler in handlers)
            {
                handler(notification);
            }
        }
    }
}
