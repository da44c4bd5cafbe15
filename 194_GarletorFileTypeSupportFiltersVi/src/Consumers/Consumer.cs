/*
 * Base consumers for the messaging pipeline. The untyped TryConsume casts the message to the
 * consumer's own type, then runs Consume only when CanConsume agrees.
 */
using Garletor.FileTypeSupport.Filters.Visio.Messaging;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers
{
    internal abstract class Consumer
    {
        public abstract void TryConsume(IMessage message);
    }

    internal abstract class Consumer<T> : Consumer where T : IMessage
    {
        public override void TryConsume(IMessage message)
        {
            // The message must be a T; a message of any other type makes this cast throw.
            TryConsume((T)message);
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

        protected abstract void Consume(T message);
    }
}
