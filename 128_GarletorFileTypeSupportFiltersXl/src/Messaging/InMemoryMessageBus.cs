/*
 * Delivers each published message to the consumers registered for its exact runtime type, in
 * registration order. A message type with no consumers is dropped silently.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff2.Consumers;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	internal class InMemoryMessageBus : IMessageBus
	{
		private readonly Dictionary<Type, List<Consumer>> _consumers = new Dictionary<Type, List<Consumer>>();

		public void Publish(IMessage message)
		{
			// Lookup uses GetType(), so consumers registered for a base type do not receive
			// subclass messages; for example, XliffElementTraversedMessage<Unit> does not reach
			// XliffElementMessage<Unit> consumers.
			if (!_consumers.TryGetValue(message.GetType(), out var consumers))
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
			if (!_consumers.TryGetValue(typeof(T), out var consumerList))
			{
				consumerList = new List<Consumer>();
				_consumers.Add(typeof(T), consumerList);
			}

			// Registering the same consumer twice makes it receive each message twice.
			consumerList.Add(consumer);
		}
	}
}
