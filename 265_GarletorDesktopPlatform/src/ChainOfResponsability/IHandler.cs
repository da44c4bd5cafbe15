namespace Garletor.Desktop.Platform.ChainOfResponsability
{
    /// <summary>
    /// One link of a chain of handlers: it handles a request and passes it on to the next link.
    /// </summary>
    public interface IHandler<T> where T : class
    {
        void Handle(T request);

        /// <summary>
        /// Sets the link after this one and returns it, so that links can be chained in one expression.
        /// </summary>
        IHandler<T> SetNext(IHandler<T> next);
    }
}
