namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// A service that its service context starts when it is first asked for, and stops at the end.
    /// </summary>
    public interface IService
    {
        bool IsStarted { get; }

        /// <summary>
        /// The context that started the service (its window and the other services); null before it starts.
        /// </summary>
        IServiceContext Context { get; }

        /// <summary>
        /// Starts the service in the context that hands it out; the service resolves its own needs from there.
        /// </summary>
        void Start(IServiceContext context);

        void Stop();
    }
}
