/*
 * Consumer<T> casts each incoming message to T, throwing InvalidCastException on any other type,
 * and passes it to Consume only when CanConsume accepts it, which it does by default.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public abstract class Consumer
	{
		public abstract void TryConsume(IMessage message);
	}

	public abstract class Consumer<T> : Consumer where T : IMessage
	{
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

		protected abstract void Consume(T message);

		protected virtual bool CanConsume(T message) { return true; }
	}
}
