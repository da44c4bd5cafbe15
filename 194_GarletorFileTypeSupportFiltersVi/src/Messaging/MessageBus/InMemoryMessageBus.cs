/*
 * Routes each published message to the consumers registered under its exact runtime type; Publish
 * calls TryConsume on each of them in registration order.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Visio.Consumers;

namespace Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus
{
    internal class InMemoryMessageBus : IMessageBus
    {
        private readonly Dictionary<Type, List<Consumer>> _consumers = new Dictionary<Type, List<Consumer>>();

        public void Publish(IMessage message)
        {
            // The lookup uses the exact runtime type, so subtypes of T never reach T's consumers,
            // and unregistered types are dropped.
            if (!_consumers.TryGetValue(message.GetType(), out var consumers)) return;
            foreach (var consumer in consumers)
            {
                consumer.TryConsume(message);
            }
        }

        public void RegisterConsumer<T>(Consumer<T> consumer)
            where T : IMessage
        {
            if (!_consumers.TryGetValue(typeof(T), out var consumerList))
            {
                consumerList = new List<Consumer>();
                _consumers.Add(typeof(T), consumerList);
            }

            // Duplicates aren't checked, so a consumer registered twice gets each message twice.
            consumerList.Add(consumer);
        }
    }
}
