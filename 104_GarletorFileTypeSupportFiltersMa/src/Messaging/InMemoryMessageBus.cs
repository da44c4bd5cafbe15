/*
 * Delivers messages synchronously to consumers registered for their exact runtime type, in
 * registration order. A message with no registered consumer is dropped.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging
{
	using System;
	using System.Collections.Generic;
	using Consumers;

	internal class InMemoryMessageBus : IMessageBus
	{
		private readonly Dictionary<Type, List<Consumer>> _consumers = new Dictionary<Type, List<Consumer>>();

		void IMessageBus.Publish<T>(T element)
		{
			// Wraps the element, so only consumers registered for Message<T> receive it.
			Publish(new Message<T>(element));
		}

		public void Publish(IMessage message)
		{
			// Lookup uses the exact runtime type, so consumers registered for a base or interface
			// type get nothing.
			if (!_consumers.TryGetValue(message.GetType(), out var messageConsumers))
				return;

			foreach (var consumer in messageConsumers)
				consumer.TryConsume(message);
		}

		public void RegisterConsumer<T>(Consumer<T> consumer) where T : IMessage
		{
			if (!_consumers.TryGetValue(typeof(T), out var messageConsumers))
			{
				messageConsumers = new List<Consumer>();
				_consumers.Add(typeof(T), messageConsumers);
			}

			messageConsumers.Add(consumer);
		}

		public void Reset()
		{
			_consumers.Clear();
		}
	}
}
