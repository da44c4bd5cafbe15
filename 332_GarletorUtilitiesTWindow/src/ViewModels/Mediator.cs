/*
 * Works as a message hub in which callbacks are registered under a message key. Each callback is
 * stored as a weak reference to its target object plus its MethodInfo, so registration alone does
 * not keep a subscriber alive. The single instance is created on first access and is bound to that
 * thread's dispatcher. NotifyColleagues runs callbacks immediately on that thread, or reposts
 * itself there otherwise. Every notification rebuilds delegates for live targets, drops dead
 * entries and removes a key whose list becomes empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Garletor.Utilities.TWindow.ViewModels
{
    public sealed class Mediator : DispatcherObject
    {
        private static Mediator instance = null;
        private MessageToActionsMap messageToCallbacksMap;

        private Mediator()
        {
            if (Dispatcher == null)
            {
                throw new InvalidOperationException("Cannot create Mediator on a thread that does not have a Dispatcher.");
            }
            messageToCallbacksMap = new MessageToActionsMap();
        }

        /// <summary>
        /// Created lazily on the first get, so the thread that first reads Instance owns the
        /// dispatcher that notifications are marshalled to.
        /// </summary>
        public static Mediator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Mediator();
                }

                return instance;
            }
            private set
            {
                instance = value;
            }
        }

        public void Register(Action<object> callback, object message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            // Static methods are rejected because WeakAction keeps Target weakly. A null target
            // would report IsAlive as false and be dropped at the first notification.
            if (callback.Target == null)
            {
                throw new ArgumentException("The 'callback' delegate must reference an instance method.");
            }

            messageToCallbacksMap.AddAction(message, callback);
        }

        public void Unregister(Action<object> callback, object message)
        {
            // An unknown message or callback is a no-op. Null arguments throw from
            // MessageToActionsMap.
            messageToCallbacksMap.RemoveAction(message, callback);
        }

        public void UnregisterAll()
        {
            // Drops every registration at once by replacing the whole map.
            messageToCallbacksMap = new MessageToActionsMap();
        }

        public void NotifyColleagues(object message, object parameter)
        {
            // On the owning thread, callbacks run synchronously in reverse registration order
            // because GetActions walks the list backward. If X is registered before Y, Y runs
            // first.
            if (CheckAccess())
            {
                var callbacks = messageToCallbacksMap.GetActions(message);
                if (callbacks != null)
                {
                    callbacks.ForEach(action => action.Invoke(parameter));
                }
            }
            else
            {
                // BeginInvoke is used instead of Invoke, because Invoke is a synchronous call and might end up in a deadlock,
                // if a thread created in the UI thread would call the Invoke method of the UI thread (which called it).
                Dispatcher.BeginInvoke(() => NotifyColleagues(message, parameter), DispatcherPriority.Send);
            }
        }
    }

    /// <summary>
    /// Duplicate registrations are kept as separate entries, so a callback registered twice runs
    /// twice per notification.
    /// </summary>
    class MessageToActionsMap
    {
        private readonly Dictionary<object, List<WeakAction>> map;

        internal MessageToActionsMap()
        {
            map = new Dictionary<object, List<WeakAction>>();
        }

        internal void AddAction(object message, Action<object> callback)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (map.ContainsKey(message) == false)
            {
                map[message] = new List<WeakAction>();
            }

            map[message].Add(new WeakAction(callback));
        }

        internal void RemoveAction(object message, Action<object> callback)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (map.ContainsKey(message))
            {
                var list = map[message];
                WeakAction weakActionToRemove = null;

                foreach (var weakAction in list)
                {
                    // Matches on Method and Target. When several entries match, the last one in the list
                    // is removed.
                    if (weakAction.Method == callback.Method && ReferenceEquals(weakAction.Target, callback.Target))
                    {
                        weakActionToRemove = weakAction;
                    }
                }

                if (weakActionToRemove != null)
                {
                    list.Remove(weakActionToRemove);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown message. Walking from the end lets RemoveAt delete dead
        /// entries without shifting indices that are still to be visited. If every entry is dead,
        /// the key is removed and an empty list is returned.
        /// </summary>
        internal List<Action<object>> GetActions(object message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (map.ContainsKey(message) == false)
            {
                return null;
            }

            var list = map[message];

            var result = new List<Action<object>>();

            for (int i = list.Count - 1; i > -1; i--)
            {
                var item = list[i];

                if (item.IsAlive == false)
                {
                    list.RemoveAt(i);
                }
                else
                {
                    result.Add(item.CreateAction());
                }
            }

            RemoveMessageIfNecessary(list, message);

            return result;
        }

        private void RemoveMessageIfNecessary(List<WeakAction> weakActions, object message)
        {
            if (weakActions.Count == 0)
            {
                map.Remove(message);
            }
        }
    }

    /// <summary>
    /// The base WeakReference holds only the callback's target. Method is kept strongly so the
    /// delegate can be rebuilt later.
    /// </summary>
    public class WeakAction : WeakReference
    {
        public WeakAction(Action<object> action)
            : base(action.Target)
        {
            Method = action.Method;
        }

        public System.Reflection.MethodInfo Method { get; set; }

        /// <summary>
        /// Rebuilds an Action bound to Target by looking up the method name. Returns null if the
        /// target has been collected or CreateDelegate throws.
        /// </summary>
        public Action<object> CreateAction()
        {
            if (IsAlive == false)
            {
                return null;
            }

            try
            {
                return (Action<object>)Delegate.CreateDelegate(typeof(Action<object>), Target, Method.Name);
            }
            catch
            {
                return null;
            }
        }
    }
}
