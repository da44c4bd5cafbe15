/*
 * Keeps consumers in lists keyed by their exact message type and delivers each published message
 * synchronously, in registration order, to the list for its runtime type. Messages of a subtype,
 * or with no registered consumer, are dropped silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public class InMemoryMessageBus : IMessageBus
	{
		private readonly Dictionary<Type, List<Consumer>> _consumers = new Dictionary<Type, List<Consumer>>();

		public void Publish(IMessage message)
		{
			if (!_consumers.TryGetValue(message.GetType(), out List<Consumer> consumers))
			{
				return;
			}

			foreach (var consumer in consumers)
			{
				consumer.TryConsume(message);
			}
		}

		public void RegisterConsumer<T>(Consumer<T> consumer) where T : IMessage
		{
			if (!_consumers.TryGetValue(typeof(T), out List<Consumer> h))
			{
				h = new List<Consumer>();
				_consumers.Add(typeof(T), h);
			}

			h.Add(consumer);
		}

		public void UnregisterConsumerFrom<T>(Type consumerType) where T : IMessage
		{
			if (!_consumers.TryGetValue(typeof(T), out List<Consumer> consumers))
			{
				return;
			}

			// Matches by the consumer's runtime type name, and only the first such consumer is
			// removed.
			var consumer = consumers.FirstOrDefault(c => c.GetType().FullName == consumerType.FullName);
			if (consumer == null)
			{
				return;
			}

			consumers.Remove(consumer);
		}
	}
}
