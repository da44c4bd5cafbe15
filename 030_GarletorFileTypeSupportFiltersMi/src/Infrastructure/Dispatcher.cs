using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Routes messages by their exact runtime type. Handlers registered for a base type or
    /// interface are not called for subtypes.
    /// </summary>
    internal class Dispatcher : IDispatcher
    {
        private Dictionary<Type, List<Action<IMessage>>> _routes = new Dictionary<Type, List<Action<IMessage>>>();

        public virtual void Publish(IMessage message)
        {
            List<Action<IMessage>> messageHandlers;
            if (!_routes.TryGetValue(message.GetType(), out messageHandlers))
            {
                // A message type with no registered handler is silently dropped.
                return;
            }

            // Handlers run in registration order; a copy is walked so a handler that registers
            // more routes does not disturb this publication.
            foreach (var messageHandler in messageHandlers.ToArray())
            {
                messageHandler(message);
            }
        }

        public virtual void RegisterRoute<T>(Action<T> handler) where T : IMessage
        {
            Bind(typeof(T)).Add(message => handler((T)message));
        }

        public virtual void RegisterRoute<T>(IRoute<T> route) where T : IMessage
        {
            Bind(typeof(T)).Add(message =>
            {
                var typedMessage = (T)message;
                if (route.CanHandle(typedMessage))
                {
                    route.Handle(typedMessage);
                }
            });
        }

        public virtual void ClearRoutes()
        {
            // Replaces the map instead of clearing it, so a Publish already walking the old lists
            // is not affected.
            _routes = new Dictionary<Type, List<Action<IMessage>>>();
        }

        private List<Action<IMessage>> Bind(Type messageType)
        {
            List<Action<IMessage>> messageBinding;
            if (!_routes.TryGetValue(messageType, out messageBinding))
            {
                messageBinding = new List<Action<IMessage>>();
                _routes.Add(messageType, messageBinding);
            }

            return messageBinding;
        }
    }
}
