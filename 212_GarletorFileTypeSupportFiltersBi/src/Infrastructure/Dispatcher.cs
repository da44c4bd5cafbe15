/*
 * Routes published messages to handlers by message type: RegisterRoute wraps each typed handler as
 * an IMessage action that casts back to its type, and Publish runs that type's actions in the
 * order they were registered.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure
{
    /// <summary>
    /// The dispatcher is used in sharing events between the parser and several of it's component parsers.
    /// </summary>
    internal class Dispatcher : IDispatcher, IMessagePublisher
    {
        private readonly Dictionary<Type, List<Action<IMessage>>> _routes = new Dictionary<Type, List<Action<IMessage>>>();

        public void Publish(IMessage message)
        {
            var messageType = message.GetType();
            // Lookup uses the exact runtime type, so handlers registered for a base type or
            // interface are not reached, and unrouted messages are dropped.
            if (!_routes.TryGetValue(messageType, out var route))
            {
                return;
            }

            foreach (var action in route)
            {
                action.Invoke(message);
            }
        }

        public void RegisterRoute<T>(Action<T> handler) where T : IMessage
        {
            if (!_routes.TryGetValue(typeof(T), out var action))
            {
                action = new List<Action<IMessage>>();
                _routes.Add(typeof(T), action);
            }

            // Registering one handler twice adds it twice, so it runs twice per message.
            var parameter = Expression.Parameter(typeof(T), "x");
            action.Add(DelegateAdjuster.CastArgument<IMessage, T>(
                Expression.Lambda<Action<T>>(Expression.Invoke(Expression.Constant(handler), parameter), parameter)));
        }
    }
}
