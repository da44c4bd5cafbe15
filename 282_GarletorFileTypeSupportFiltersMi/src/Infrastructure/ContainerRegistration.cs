/*
 * Keeps the factories for a Container, keyed by service type plus delegate type, along with a
 * cache of instances for keys marked single-instance. Register stores or replaces a factory and
 * remembers its key, so AsSingleInstance on the returned object marks the most recent
 * registration. ResolveImpl returns a cached instance when there is one; otherwise it calls the
 * factory and caches the result for marked keys. Dispose disposes cached instances and clears both
 * maps.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal class ContainerRegistration : IContainerRegistration, IDisposable
    {
        private readonly Dictionary<ServiceKey, object> _factories = new Dictionary<ServiceKey, object>();

        private readonly Dictionary<ServiceKey, object> _singleInstances = new Dictionary<ServiceKey, object>();

        private ServiceKey _registrationKey;

        /// <summary>
        /// A key registered again (as the Office registrars do, a later registrar overriding an earlier one) starts
        /// uncached again. The null value means no instance is cached yet.
        /// </summary>
        public void AsSingleInstance()
        {
            _singleInstances[_registrationKey] = null;
        }

        internal IContainerRegistration Register<TService, TFunc>(TFunc factory)
        {
            var key = new ServiceKey(typeof (TService), typeof (TFunc));
            // Registering the same service and delegate type again replaces the earlier factory.
            if (_factories.ContainsKey(key))
            {
                _factories[key] = factory;
            }
            else
            {
                _factories.Add(key, factory);
            }
            // AsSingleInstance acts on this key, so it must be called on the returned object
            // before the next Register.
            _registrationKey = key;

            return this;
        }

        internal TService ResolveImpl<TService, TFunc>(Func<TFunc, TService> invoker)
        {
            var key = new ServiceKey(typeof(TService), typeof(TFunc));
            var isSingleInstance = _singleInstances.ContainsKey(key);

            // A marked key whose factory returned null stays uncached, so that factory runs again
            // on each resolve.
            if (isSingleInstance && _singleInstances[key]!=null)
                return (TService)_singleInstances[key];

            object factoryAsObject;
            if (!_factories.TryGetValue(key, out factoryAsObject))
            {
                // Nothing is registered under this exact pair of service and delegate type.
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
                // The cached instances that implement IDisposable are disposed; the Office registrars also cache others.
                var disposable = singleInstance.Value as IDisposable;
                // Keys that are marked but never resolved still hold null and are skipped.
                if (disposable != null)
                    disposable.Dispose();
            }

            _factories.Clear();
            _singleInstances.Clear();
        }
    }
}
