/*
 * Dispatches messages in memory to consumers registered per message type. Publish looks up the
 * message's exact runtime type, so consumers registered for a base type are not reached. It calls
 * the matching consumers in registration order, and a message type with no consumers is ignored.
 */
using Garletor.FileTypeSupport.Filters.Photoshop.Consumers;
using System;
using System.Collections.Generic;
namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus
{
    internal class InMemoryMessageBus : IMessageBus
    {
        private readonly Dictionary<Type, List<Consumer>> _consumers = new Dictionary<Type, List<Consumer>>();

        public void Publish(IMessage message)
        {
            if (!_consumers.TryGetValue(message.GetType(), out List<Consumer> consumerList))
                return;
            foreach (Consumer consumer in consumerList)
                consumer.TryConsume(message);
        }

        public void RegisterConsumer<T>(Consumer<T> consumer) where T : IMessage
        {
            if (!_consumers.TryGetValue(typeof(T), out List<Consumer> consumerList))
            {
                consumerList = new List<Consumer>();
                _consumers.Add(typeof(T), consumerList);
            }
            // Registering the same consumer twice adds it twice, and it is then called twice for
            // each message.
            consumerList.Add(consumer);
        }

        public void Clear() => _consumers.Clear();
    }
}
