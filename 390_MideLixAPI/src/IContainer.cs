using System;

namespace MideLix.API
{
    /// <summary>
    /// The container a plug-in registers its types into and resolves the host's public services from.
    /// </summary>
    public interface IContainer
    {
        void Register<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        /// <summary>
        /// Registers a factory; without a lifestyle the factory runs on each request.
        /// </summary>
        void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle = Lifestyle.Transient) where TService : class;

        /// <summary>
        /// Like Register, for types whose instances the code that resolves them disposes.
        /// </summary>
        void RegisterDisposable<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void AppendCollection<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        void AppendDisposableCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        /// <summary>
        /// Registers an open generic implementation, e.g. a logger for every type.
        /// </summary>
        void RegisterOpenGeneric(Type serviceType, Type implementationType, Lifestyle lifestyle = Lifestyle.Transient);

        TService GetInstance<TService>() where TService : class;
    }
}
