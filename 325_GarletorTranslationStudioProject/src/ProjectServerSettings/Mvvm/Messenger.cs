using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
	/// <summary>
	/// Hands each message to the handlers registered for its type, in the order they were registered.
	/// </summary>
	public class Messenger : IMessenger
	{
		private readonly Dictionary<Type, List<Delegate>> _handlers = new Dictionary<Type, List<Delegate>>();

		public void Register<T>(Action<T> action)
		{
			lock (_handlers)
			{
				if (!_handlers.TryGetValue(typeof(T), out var handlers))
				{
					_handlers[typeof(T)] = handlers = new List<Delegate>();
				}
				handlers.Add(action);
			}
		}

		public void Deregister<T>(Action<T> action)
		{
			lock (_handlers)
			{
				if (_handlers.TryGetValue(typeof(T), out var handlers))
				{
					handlers.Remove(action);
				}
			}
		}

		public void Send<T>(T message)
		{
			Action<T>[] handlers;
			lock (_handlers)
			{
				// A handler may register or deregister others while the message goes round.
				handlers = _handlers.TryGetValue(typeof(T), out var registered) ? registered.Cast<Action<T>>().ToArray() : new Action<T>[0];
			}

			foreach (var handler in handlers)
			{
				handler(message);
			}
		}
	}
}
