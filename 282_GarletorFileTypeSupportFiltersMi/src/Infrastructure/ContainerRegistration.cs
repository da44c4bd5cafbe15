using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
    /// <summary>
    /// Holds the factories and the single-instance cache. Register sets _registrationKey, and
    /// AsSingleInstance acts on the most recent registration.
    /// </summary>
    internal class ContainerRegistration : IContainerRegistration, IDisposable
    {
        private readonly Dictionary<ServiceKey, object> _factories = new Dictionary<ServiceKey, object>();

        private readonly Dictionary<ServiceKey, object> _singleInstances = new Dictionary<ServiceKey, object>();

        private ServiceKey _registrationKey;

        /// <summary>
        /// Throws if called twice for one key, since Dictionary.Add rejects duplicates. The null
        /// value means no instance is cached yet.
        /// </summary>
        public void AsSingleInstance()
        {
            _singleInstances.Add(_registrationKey, null);
        }

        internal IContainerRegistration Register<TService, TFunc>(TFunc factory)
        {
            var key = new ServiceKey(typeof (TService), typeof (TFunc));
            if (_factories.ContainsKey(key))
            {
                _factories[key] = factory;
            }
            else
            {
                _factories.Add(key, factory);
            }
            _registrationKey = key;

            return this;
        }

        internal TService ResolveImpl<TService, TFunc>(Func<TFunc, TService> invoker)
        {
            var key = new ServiceKey(typeof(TService), typeof(TFunc));
            var isSingleInstance = _singleInstances.ContainsKey(key);

            // A singleton whose factory returned null is never cached; its factory runs again on
            // each resolve.
            if (isSingleInstance && _singleInstances[key]!=null)
                return (TService)_singleInstances[key];

            object factoryAsObject;
            if (!_factories.TryGetValue(key, out factoryAsObject))
            {
                throw new RegistrationException(string.Format("No factory action was registered for {0}",
                    typeof (TService).Name));
            }

            var factory = (TFunc) (factoryAsObject);
            var service = invoker(factory);
            if (isSingleInstance)
                _singleInstances[key] = service;

            return service;
        }

        public void Dispose()
        {
            foreach (var singleInstance in _singleInstances)
            {
                // Every cached instance must implement IDisposable, otherwise this cast throws
                // InvalidCastException.
                var disposable = (IDisposable) (singleInstance.Value);
                if (disposable != null)
                    disposable.Dispose();
            }

            _factories.Clear();
            _singleInstances.Clear();
        }
    }
}
