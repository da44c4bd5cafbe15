/*
 * Dispatches untyped messages to typed consumers: the generic subclass casts each message to its
 * own type, asks CanConsume, and only then calls Consume.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers
{
	internal abstract class Consumer
	{
		public abstract void TryConsume(IMessage message);
	}

	internal abstract class Consumer<T> : Consumer where T : IMessage
	{
		public override void TryConsume(IMessage message)
		{
			// A message of another type throws InvalidCastException here instead of being skipped.
			TryConsume((T)message);
		}

		private void TryConsume(T message)
		{
			if(CanConsume(message))
			{
				Consume(message);
			}
		}

		protected virtual bool CanConsume(T message)
		{
			return true;
		}

		protected abstract void Consume(T message);
	}
}
