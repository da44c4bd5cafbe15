using System;
using System.Collections.Generic;
using System.Reflection;
using Garletor.Core.PluginFramework;

namespace Garletor.Platform.Interfaces.DI
{
    /// <summary>
    /// The application's dependency container. It also resolves the plug-in framework's extension
    /// objects, so that they get their dependencies injected.
    /// </summary>
    public interface IContainer : IObjectResolver, IDisposable
    {
        TService GetInstance<TService>() where TService : class;

        object GetInstance(Type type);

        void Register<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class;

        void Register<TService>(Func<TService> instanceCreator) where TService : class;

        /// <summary>
        /// Registers every closed implementation of an open generic type found in the assembly.
        /// </summary>
        void Register(Type openGenericServiceType, Assembly assemblies, Lifestyle lifestyle);

        /// <summary>
        /// Like Register, for types whose instances the code that resolves them disposes.
        /// </summary>
        void RegisterDisposable<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        /// <summary>
        /// Adds every implementation of the service found in the assembly to its collection.
        /// </summary>
        void RegisterAll<TService>(Assembly assembly) where TService : class;

        void RegisterAll<TService>(Assembly assembly, Lifestyle lifestyle) where TService : class;

        void RegisterAllDisposable<TService>(Assembly assembly, Lifestyle lifestyle) where TService : class;

        /// <summary>
        /// Makes the service's collection resolvable even when nothing is added to it.
        /// </summary>
        void InitCollectionRegistration<TService>() where TService : class;

        void InitCollectionRegistration(Type type);

        void AppendCollection<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        void AppendCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void AppendCollection<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class;

        void AppendDisposableCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService;

        void AppendDisposableCollection<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class;

        /// <summary>
        /// Every implementation added to the service's collection.
        /// </summary>
        IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class;

        IEnumerable<object> GetAllInstancesFor(Type type);

        /// <summary>
        /// Registers every window of the assembly, so windows can be created through the container.
        /// </summary>
        void AutoRegisterWindows(Assembly assembly);

        void AutoRegisterWindows(IModule module);

        void RegisterOpenGeneric(Type serviceType, Type implementationType, Lifestyle lifestyle);

        /// <summary>
        /// Adds every implementation of the wizard page type in the module's assembly to its collection.
        /// </summary>
        void RegisterWizardPages<T>(IModule module) where T : class;

        /// <summary>
        /// Checks all registrations, so that configuration errors show before objects are resolved.
        /// </summary>
        void Verify();
    }
}
