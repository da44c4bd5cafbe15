using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{

	/// <summary>
	/// Define bus that maintain route mapping to message consumers.
	/// </summary>
	internal class InMemoryBus : IMessageBus, IMessagePublisher
	{
		/// <summary>
		/// Define a bus which maintain a mapping of type and message consumers.
		/// </summary>
		private readonly Dictionary<Type, List<Action<IMessage>>> _routes = new Dictionary<Type, List<Action<IMessage>>>();

		public void Publish(IMessage message)
		{
			// Routing uses the exact runtime type, so a handler registered for a base type or an
			// interface does not receive derived messages.
			if (!_routes.TryGetValue(message.GetType(), out var typedRoutes))
			{
				// A message with no registered consumer is dropped silently.
				return;
			}

            foreach (var route in typedRoutes)
			{
				route.Invoke(message);
			}
		}

		public void RegisterConsumer<T>(Action<T> handler) where T : IMessage
		{
			if (!_routes.TryGetValue(typeof(T), out var key))
			{
				key = new List<Action<IMessage>>();
				_routes.Add(typeof(T), key);
			}

			// The handler is wrapped so it can be stored as Action<IMessage>; it runs only for
			// messages of exactly type T.
			key.Add(DelegateAdjuster.CastArgument<IMessage, T>(x => handler(x)));
		}
	}
}
