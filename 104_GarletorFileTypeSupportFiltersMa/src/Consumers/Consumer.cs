/*
 * Untyped TryConsume casts the message to the consumer's type, which throws for a message of
 * another type, then calls Consume only if CanConsume accepts it; CanConsume is true by default.
 */
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers
{
	internal abstract class Consumer
	{
		public abstract void TryConsume(IMessage message);
	}

	internal abstract class Consumer<T> : Consumer
	{
		public abstract void Consume(T message);

		public override void TryConsume(IMessage message)
		{
			TryConsume((T) message);
		}

		private void TryConsume(T message)
		{
			if (CanConsume(message))
			{
				Consume(message);
			}
		}

		protected virtual bool CanConsume(T message)
		{
			return true;
		}
	}
}
