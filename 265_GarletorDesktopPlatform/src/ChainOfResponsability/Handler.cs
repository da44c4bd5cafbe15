/*
 * Handle forwards a request to the next handler, if one is set, and SetNext returns that handler
 * so links can be chained.
 */
namespace Garletor.Desktop.Platform.ChainOfResponsability
{
    public abstract class Handler<T> : IHandler<T> where T : class
    {
        private IHandler<T> _next;

        public virtual void Handle(T request)
        {
            _next?.Handle(request);
        }

        public IHandler<T> SetNext(IHandler<T> next)
        {
            _next = next;
            return _next;
        }
    }
}
