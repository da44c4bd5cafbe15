/*
 * Routes messages to handlers by their exact runtime type. Handlers are listed per registered
 * type, and Publish runs those listed for message.GetType() in registration order. A message whose
 * type has no handlers is dropped without error. A handler registered for a base type or interface
 * is not run for derived messages, since lookup does not walk the type hierarchy. ClearRoutes
 * replaces the whole map.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal class Dispatcher : IDispatcher, IMessagePublisher
    {
        private Dictionary<Type, List<Action<IMessage>>> _routes = new Dictionary
            <Type, List<Action<IMessage>>>();

        public virtual void Publish(IMessage message)
        {
            List<Action<IMessage>> messageHandlers;
            if (!_routes.TryGetValue(message.GetType(), out messageHandlers))
            {
                return;
            }

            foreach (var messageHandler in messageHandlers)
            {
                messageHandler(message);
            }
        }

        public virtual void RegisterRoute<T>(Action<T> handler) where T : IMessage
        {
            List<Action<IMessage>> _messageBinding;
            if (!_routes.TryGetValue(typeof (T), out _messageBinding))
            {
                _messageBinding = new List<Action<IMessage>>();
                _routes.Add(typeof (T), _messageBinding);
            }
            // DelegateAdjuster wraps the handler so it is stored as Action<IMessage>, casting each
            // message back to T before calling it.
            _messageBinding.Add(DelegateAdjuster.CastArgument<IMessage, T>(x => handler(x)));
        }

        /// <summary>
        /// The route handles the messages it says it can handle.
        /// </summary>
        public virtual void RegisterRoute<T>(IRoute<T> route) where T : IMessage
        {
            RegisterRoute<T>(message =>
            {
                if (route.CanHandle(message))
                {
                    route.Handle(message);
                }
            });
        }

        public virtual void ClearRoutes()
        {
            _routes = new Dictionary<Type, List<Action<IMessage>>>();
        }
    }
}
