/*
 * Base for message consumers. Callers hold the non-generic type and pass any message, and the
 * generic subclass casts it, checks CanConsume and then calls Consume.
 */
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Consumers
{
    internal abstract class Consumer
    {
        public abstract void TryConsume(IMessage message);
    }

    internal abstract class Consumer<T> : Consumer where T : IMessage
    {
        protected abstract void Consume(T message);

        public override void TryConsume(IMessage message)
        {
            // The direct cast throws InvalidCastException for a message that is not a T, so
            // callers must route only matching messages here.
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
