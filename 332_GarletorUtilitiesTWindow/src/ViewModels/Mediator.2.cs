/*
 * Provides a process-wide message hub: view models register instance callbacks per message key and
 * later broadcast a message with one payload to all live subscribers. Callbacks are held through
 * WeakAction, so a registration alone does not keep the subscribing object alive. Dead entries are
 * pruned whenever a message is looked up. Calls made on other threads are posted to the dispatcher
 * of the thread that first touched Instance.
 */
using System;
using System.Windows.Threading;
using System.Collections.Generic;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// Mediator.
    /// </summary>
    public sealed class Mediator : DispatcherObject
    {
        #region Private members

        /// <summary>
        /// Created lazily by the first Instance access, which fixes the dispatcher thread that all
        /// notifications later run on.
        /// </summary>
        private static Mediator instance;
        /// <summary>
        /// UnregisterAll replaces this map, dropping every registration at once.
        /// </summary>
        private MessageToActionsMap messageToCallbacksMap;

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor.
        /// </summary>
        private Mediator()
        {
            if (base.Dispatcher == null)
            {
                throw new InvalidOperationException("Cannot create Mediator on a thread that does not have a Dispatcher.");
            }

            this.messageToCallbacksMap = new MessageToActionsMap();
        }

        #endregion

        #region Instance

        /// <summary>
        /// Get an instance of Mediator.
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

        #endregion

        #region Public methods

        /// <summary>
        /// Register a callback.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="message">Message.</param>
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

            // A static method has no target object to hold weakly, so only instance-method
            // callbacks are accepted.
            if (callback.Target == null)
            {
                throw new ArgumentException("The 'callback' delegate must reference an instance method.");
            }

            this.messageToCallbacksMap.AddAction(message, callback);
        }

        /// <summary>
        /// Unregister a callback.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="message">Message.</param>
        public void Unregister(Action<object> callback, object message)
        {
            this.messageToCallbacksMap.RemoveAction(message, callback);
        }

        /// <summary>
        /// Unregister all callbacks.
        /// </summary>
        public void UnregisterAll()
        {
            this.messageToCallbacksMap = new MessageToActionsMap();
        }

        /// <summary>
        /// Notify registered callbacks. 
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="parameter">Additional parameter.</param>
        public void NotifyColleagues(object message, object parameter)
        {
            // On the owning dispatcher thread the callbacks run synchronously before this call
            // returns; on other threads the call re-posts itself at Send priority and returns at
            // once.
            if (this.CheckAccess())
            {
                // The callbacks are copied into a new list first, so a callback that registers or
                // unregisters during the broadcast does not change the list being invoked.
                List<Action<object>> actions = this.messageToCallbacksMap.GetActions(message);

                if (actions != null)
                {
                    actions.ForEach(delegate (Action<object> action) { action(parameter); });
                }
            }
            else
            {
                base.Dispatcher.BeginInvoke((Action)(() => this.NotifyColleagues(message, parameter)), DispatcherPriority.Send, new object[0]);
            }
        }

        #endregion
    }

    /// <summary>
    /// An internal class, which associate messages with callbacks.
    /// </summary>
    internal class MessageToActionsMap
    {
        /// <summary>
        /// Maps each message key to its weakly held callbacks. Keys are compared with the key
        /// objects' own Equals and GetHashCode.
        /// </summary>
        private readonly Dictionary<object, List<WeakAction>> map;

        internal MessageToActionsMap()
        {
            this.map = new Dictionary<object, List<WeakAction>>();
        }

        internal void AddAction(object message, Action<object> callback)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            else if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (!this.map.ContainsKey(message))
            {
                this.map[message] = new List<WeakAction>();
            }

            // Duplicates are not checked, so registering the same callback twice invokes it twice
            // and needs two Unregister calls to remove.
            this.map[message].Add(new WeakAction(callback));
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

            if (this.map.ContainsKey(message))
            {
                WeakAction weakActionToRemove = null;

                foreach (WeakAction weakAction in this.map[message])
                {
                    // Matching is by method and target, so the last entry with this method is
                    // removed only if the same instance registered it.
                    if (weakAction.Method == callback.Method && ReferenceEquals(weakAction.Target, callback.Target))
                    {
                        weakActionToRemove = weakAction;
                    }
                }

                if (weakActionToRemove != null)
                {
                    this.map[message].Remove(weakActionToRemove);
                }
            }
        }

        internal List<Action<object>> GetActions(object message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (!this.map.ContainsKey(message))
            {
                return null;
            }

            List<WeakAction> weakActions = this.map[message];
            List<Action<object>> actions = new List<Action<object>>();

            // The list is walked backward so that RemoveAt does not shift entries not yet visited.
            // As a result callbacks are returned newest first: registrations X and then Y give [Y,
            // X].
            for (int i = weakActions.Count - 1; i > -1; --i)
            {
                WeakAction weakAction = weakActions[i];

                if (weakAction.IsAlive == false)
                {
                    weakActions.RemoveAt(i);
                }
                else
                {
                    actions.Add(weakAction.CreateAction());
                }
            }

            // Once every entry for a message has been collected, the key is dropped and GetActions
            // returns null for it until a new registration.
            this.RemoveMessageIfNecessary(weakActions, message);

            return actions;
        }

        private void RemoveMessageIfNecessary(List<WeakAction> weakActions, object message)
        {
            if (weakActions.Count == 0)
            {
                this.map.Remove(message);
            }
        }
    }
}
