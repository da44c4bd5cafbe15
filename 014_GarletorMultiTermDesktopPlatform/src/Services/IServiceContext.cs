using System;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Holds the services of one scope (the application or a window) by their interface type; a
    /// service not found here is looked up in the parent context.
    /// </summary>
    public interface IServiceContext
    {
        /// <summary>
        /// The window this context belongs to; null for the application's context.
        /// </summary>
        IStudioWindow Window { get; }

        IServiceContext Parent { get; }

        /// <summary>
        /// The service of type <typeparamref name="T"/>, started on first use; throws when no context has it.
        /// </summary>
        T GetService<T>() where T : IService;

        bool TryGetService<T>(out T service) where T : IService;

        /// <summary>
        /// The service of this context alone, or null.
        /// </summary>
        T GetLocalService<T>() where T : IService;

        /// <summary>
        /// Registers the service under every service interface it implements.
        /// </summary>
        void RegisterService(IService service);

        void RegisterService(IService service, Type serviceInterfaceType);

        void RegisterServiceFactory(Type serviceInterfaceType, IServiceFactory serviceFactory);

        void UnregisterService(Type serviceInterfaceType);

        void UnregisterServiceFactory(Type serviceInterfaceType);

        /// <summary>
        /// Stops every service this context started.
        /// </summary>
        void StopAll();
    }
}
