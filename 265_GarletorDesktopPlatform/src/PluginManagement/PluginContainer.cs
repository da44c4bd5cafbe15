/*
 * Adapts a SimpleInjector container to the platform's container interfaces, so plugins register
 * and resolve services through the API's own Lifestyle enum. Each registration method converts the
 * lifestyle and forwards the call to the wrapped container. The disposable variants build the
 * registration themselves, which lets them silence SimpleInjector's warning about disposable
 * transients before adding it. SimpleInjector locks a container once it first resolves or
 * verifies, so all registrations have to come before GetInstance, GetAllInstancesFor or Verify.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Garletor.Platform.Interfaces.API;
using SimpleInjector;
using SimpleInjector.Diagnostics;
using MideLix.API;
using Lifestyle = MideLix.API.Lifestyle;

namespace Garletor.Desktop.Platform.PluginManagement
{
    [ExcludeFromCodeCoverage]
    public class PluginContainer : IPluginContainer, IContainer
    {
        private readonly Container _container;

        public PluginContainer()
        {
            // Auto-verification is off, so configuration problems show up only when Verify is
            // called or a type is resolved. Unregistered concrete classes can still be resolved,
            // because SimpleInjector builds them from their constructors.
            _container = new Container
            {
                Options =
                {
                    EnableAutoVerification = false,
                    ResolveUnregisteredConcreteTypes = true
                }
            };
        }

        public void Register<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
        {
            var simpleInjectorLifestyle = ToSimpleInjectorLifestyle(lifestyle);
            _container.Register<TService, TImplementation>(simpleInjectorLifestyle);
        }

        /// <summary>
        /// Without a lifestyle, the container's default lifestyle applies.
        /// </summary>
        public void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService
        {
            _container.Register<TService, TImplementation>();
        }

        public void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class
        {
            var simpleInjectorLifestyle = ToSimpleInjectorLifestyle(lifestyle);
            _container.Register(instanceCreator, simpleInjectorLifestyle);
        }

        public void Register<TService>(Func<TService> instanceCreator) where TService : class
        {
            _container.Register(instanceCreator);
        }

        public void RegisterDisposable<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
        {
            var simpleInjectorLifestyle = ToSimpleInjectorLifestyle(lifestyle);
            // The registration is built by hand instead of through Register so that the diagnostic
            // warning can be suppressed on it. SimpleInjector does not dispose transient
            // instances, so the calling code owns them.
            var registration = simpleInjectorLifestyle.CreateRegistration<TImplementation>(_container);

            registration.SuppressDiagnosticWarning(
                    DiagnosticType.DisposableTransientComponent,
                    "Forms or objects implementing IDisposable should be disposed by app code; not by the container."
                );

            _container.AddRegistration(typeof(TService), registration);
        }

        public void AppendCollection<TService, TImplementation>() where TService : class where TImplementation : class, TService
        {
            _container.Collection.Append<TService, TImplementation>();
        }

        public void AppendDisposableCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
        {
            var simpleInjectorLifestyle = ToSimpleInjectorLifestyle(lifestyle);
            // This uses the same preparation as RegisterDisposable, but the registration is
            // appended to the TService collection, so GetAllInstancesFor returns it alongside the
            // other implementations.
            var registration = simpleInjectorLifestyle.CreateRegistration<TImplementation>(_container);

            registration.SuppressDiagnosticWarning(
                    DiagnosticType.DisposableTransientComponent,
                    "Forms or objects implementing IDisposable should be disposed by app code; not by the container."
                );

            var serviceType = typeof(TService);
            _container.Collection.Append(serviceType, registration);
        }

        public TService GetInstance<TService>() where TService : class
        {
            return _container.GetInstance<TService>();
        }

        /// <summary>
        /// Only Singleton and Transient have a mapping. Any other value throws
        /// InvalidOperationException, and every method that takes a lifestyle passes that exception
        /// on.
        /// </summary>
        private static global::SimpleInjector.Lifestyle ToSimpleInjectorLifestyle(Lifestyle lifestyle)
        {
            switch (lifestyle)
            {
                case Lifestyle.Singleton: return global::SimpleInjector.Lifestyle.Singleton;
                case Lifestyle.Transient: return global::SimpleInjector.Lifestyle.Transient;
                default: throw new InvalidOperationException("Unknown lifestyle value");
            }
        }

        public void Verify()
        {
            _container.Verify();
        }

        public void Dispose()
        {
            _container.Dispose();
        }

        public IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class
        {
            // Only exceptions thrown by the call itself are caught and turned into an empty
            // sequence; anything thrown later while the caller enumerates the result is not.
            try
            {
                return _container.GetAllInstances<TService>();
            }
            catch (Exception)
            {
                return Enumerable.Empty<TService>();
            }
        }

        public object GetInstance(Type type)
        {
            return _container.GetInstance(type);
        }

        public void RegisterOpenGeneric(Type serviceType, Type implementationType, Lifestyle lifestyle)
        {
            // The always-true predicate makes this conditional registration apply to every closed
            // form of the service type, so one call maps an open generic interface to an open
            // generic implementation.
            _container.RegisterConditional(serviceType, implementationType, ToSimpleInjectorLifestyle(lifestyle),
                _ => true);
        }
    }
}
