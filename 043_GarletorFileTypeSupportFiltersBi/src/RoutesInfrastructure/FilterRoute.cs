/*
 * Adapts typed routes to the untyped IFilterRoute interface.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
    internal abstract class FilterRoute<T> : IFilterRoute
        where T : IMessage
    {
        protected abstract bool CanHandle(T message);

        protected abstract void Handle(T message);

        public bool CanHandle(IMessage message)
        {
            if (message is T typedMessage)
            {
                return CanHandle(typedMessage);
            }
            else
            {
                // Messages of another type, and null, are rejected here.
                return false;
            }
        }

        public void Handle(IMessage message)
        {
            // The direct cast throws InvalidCastException for a message that is not T, so callers
            // check CanHandle first, as Dispatcher does.
            Handle((T)message);
        }
    }
}
