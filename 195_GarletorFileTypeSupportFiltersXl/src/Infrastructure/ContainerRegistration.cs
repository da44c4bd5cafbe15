/*
 * Keeps each factory as an object under a key made of the service type and the factory delegate
 * type, and casts it back on resolve; the delegate type in the key is what makes that cast match.
 * A single-instance key first holds null in the cache, and the first resolve replaces the null
 * with the created service.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Holds the factories and the single-instance cache. Register sets the registration key, and
    /// AsSingleInstance acts on the most recent registration.
    /// </summary>
    internal class ContainerRegistration : IContainerRegistration, IDisposable
    {
        private readonly Dictionary<ServiceKey, object> _factories = new Dictionary<ServiceKey, object>();

        private readonly Dictionary<ServiceKey, object> _singleInstances = new Dictionary<ServiceKey, object>();

        private ServiceKey _registrationKey;

        public void AsSingleInstance()
        {
            // Acts on whatever key the last Register set; a null value here means single instance,
            // not yet created.
            _singleInstances[_registrationKey] = null;
        }

        internal IContainerRegistration Register<TService, TFunc>(TFunc factory)
        {
            var key = new ServiceKey(typeof(TService), typeof(TFunc));
            // Registering a service again replaces the earlier factory, and a single instance
            // cached for it is dropped with it.
            _factories[key] = factory;
            _singleInstances.Remove(key);
            _registrationKey = key;

            return this;
        }

        internal TService ResolveImpl<TService, TFunc>(Func<TFunc, TService> invoker)
        {
            var key = new ServiceKey(typeof(TService), typeof(TFunc));
            var isSingleInstance = _singleInstances.TryGetValue(key, out var singleInstance);

            // A factory that returns null leaves the placeholder null, so that factory runs again
            // on each resolve.
            if (isSingleInstance && singleInstance != null)
            {
                return (TService)singleInstance;
            }

            if (!_factories.TryGetValue(key, out var factoryAsObject))
            {
                // Resolving a service that was never registered, or was registered with another
                // delegate type, lands here.
                throw new RegistrationException(string.Format("No factory action was registered for {0}", typeof(TService).Name));
            }

            var service = invoker((TFunc)factoryAsObject);
            if (isSingleInstance)
            {
                _singleInstances[key] = service;
            }

            return service;
        }

        public void Dispose()
        {
            // Only cached instances that implement IDisposable are disposed; the null placeholders
            // are skipped by the as cast.
            foreach (var singleInstance in _singleInstances.Values)
            {
                (singleInstance as IDisposable)?.Dispose();
            }

            _factories.Clear();
            _singleInstances.Clear();
        }
    }
}
