namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    using System;

    using System.Collections.Generic;
    using System.Reflection;
    using System.Globalization;

    using Garletor.MultiTerm.Desktop.Platform.Services;

    /// <summary>
    /// Implementation of a <see cref="IServiceContext"/>.
    /// </summary>
    internal class ServiceContext : IServiceContext
    {
        /// <summary>
        /// The parent chain is used for lookup only. Registration and unregistration always affect
        /// this context alone.
        /// </summary>
        private IServiceContext _parentServiceContext;
        private IStudioWindow _window;

        private Dictionary<Type, IService> _services = new Dictionary<Type, IService>();
        private Dictionary<Type, IServiceFactory> _serviceFactories = new Dictionary<Type, IServiceFactory>();

        /// <summary>
        /// Only the single-argument RegisterService takes this lock. The other registration methods
        /// and GetLocalService read and write the dictionaries without it.
        /// </summary>
        private object serviceLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceContext"/> class.
        /// </summary>
        /// <param name="window">The window in which this service context resides.</param>
        /// <param name="parentServiceContext">The parent service context to support heirarchical services.</param>
        public ServiceContext(IStudioWindow window, IServiceContext parentServiceContext)
        {
            _window = window;
            _parentServiceContext = parentServiceContext;
        }

        /// <summary>
        /// Initializes a new instance of the service context.
        /// </summary>
        public ServiceContext() : this(null, null)
        {
        }

        /// <summary>
        /// The window in which this service context resides. The studio-wide context has no window of its own: its
        /// services belong to the studio's window.
        /// </summary>
        public IStudioWindow Window
        {
            get { return _window ?? (StudioPlatform.IsInitialized ? StudioPlatform.Studio.ActiveWindow : null); }
        }

        /// <summary>
        /// The parent service context to support heirarchical services.
        /// </summary>
        public IServiceContext Parent
        {
            get { return _parentServiceContext; }
        }

        /// <summary>
        /// Tries to get a service implementation.
        /// </summary>
        /// <typeparam name="T">The service type to get.</typeparam>
        /// <param name="service">Returns the service instance.</param>
        /// <returns>True if the service is available, otherwise false.</returns>
        public virtual bool TryGetService<T>(out T service) where T : IService
        {
            // A service registered locally or created by a local factory shadows the parent's
            // service of the same interface.
            service = GetLocalService<T>();
            if (service != null)
            {
                return true;
            }
            else
            {
                // Lookup falls through to ancestors recursively and returns false only when no
                // context in the chain has the service. A failure to start a service still throws
                // rather than returning false.
                return _parentServiceContext != null ? _parentServiceContext.TryGetService<T>(out service) : false;
            }
        }

        /// <summary>
        /// Gets a service implementation.
        /// </summary>
        /// <typeparam name="T">The service type to get.</typeparam>
        /// <returns>The service instance or throws an exception on failure.</returns>
        public virtual T GetService<T>() where T : IService
        {
            T service = GetLocalService<T>();
            if (service != null)
            {
                return service;
            }
            else if (_parentServiceContext != null)
            {
                // The parent produces the exception when the root context has no match, so the
                // message always names T.
                return _parentServiceContext.GetService<T>();
            }
            else
            {
                throw new ServiceNotAvailableException(String.Format(CultureInfo.CurrentCulture, 
                        StringResources.GlobalServiceContext_ServiceNotAvailable, typeof(T).FullName));
            }
        }

        /// <summary>
        /// Registers a service against this service context.
        /// </summary>
        /// <param name="service">The service instance.</param>
        /// <remarks>Note that a service can only be registered for one interface.</remarks>
        public void RegisterService(IService service)
        {
            lock (serviceLock)
            {
                Validation.NotNull(service, "service");

                // The interface is inferred from the implementation type. With several
                // IService-derived interfaces, the last one in GetInterfaces order wins, and that
                // order is not specified.
                Type serviceInterfaceType = FindServiceInterface(service.GetType());
                if (serviceInterfaceType == null)
                {
                    // we were unable to find a service interface so throw an exception
                    throw new InvalidServiceException(String.Format(CultureInfo.CurrentCulture,
                            StringResources.ServiceContext_InvalidServiceImplementationType, service.GetType().FullName));
                }

                // This replaces any earlier service for the interface without stopping it.
                _services[serviceInterfaceType] = service;
            }
        }

        /// <summary>
        /// Registers a service against this service context.
        /// </summary>
        /// <param name="service">The service instance.</param>
        /// <param name="serviceInterfaceType">The interface type for the service.</param>
        public void RegisterService(IService service, Type serviceInterfaceType)
        {
            Validation.NotNull(service, "service");
            Validation.NotNull(serviceInterfaceType, "serviceInterfaceType");

            ValidateServiceInterfaceType(serviceInterfaceType);
            // This type check lets a caller register a service under one chosen interface when
            // inference would be ambiguous.
            if (!serviceInterfaceType.IsAssignableFrom(service.GetType()))
            {
                throw new ArgumentException("The specified service does not implement the specifie service interface type.");
            }

            _services[serviceInterfaceType] = service;
        }

        /// <summary>
        /// Registers a service factory.
        /// </summary>
        /// <param name="serviceInterfaceType">The interface type for the service.</param>
        /// <param name="serviceFactory">The service factory instance.</param>
        public void RegisterServiceFactory(Type serviceInterfaceType, IServiceFactory serviceFactory)
        {
            Validation.NotNull(serviceInterfaceType, "serviceInterfaceType");
            Validation.NotNull(serviceFactory, "serviceFactory");

            ValidateServiceInterfaceType(serviceInterfaceType);

            _serviceFactories[serviceInterfaceType] = serviceFactory;
        }

        /// <summary>
        /// Unregisters a service.
        /// </summary>
        /// <param name="serviceInterfaceType">The service interface type that was registered with the service.</param>
        public void UnregisterService(Type serviceInterfaceType)
        {
            Validation.NotNull(serviceInterfaceType, "serviceInterfaceType");
            ValidateServiceInterfaceType(serviceInterfaceType);

            IService service;
            if (!_services.TryGetValue(serviceInterfaceType, out service))
            {
                throw new ServiceNotAvailableException(String.Format(CultureInfo.CurrentCulture,
                        StringResources.GlobalServiceContext_ServiceNotAvailable, serviceInterfaceType.FullName));
            }

            // The service is removed before it is stopped, so it stays unregistered even if Stop
            // throws.
            _services.Remove(serviceInterfaceType);
            if (service.IsStarted)
            {
                try
                {
                    service.Stop();
                }
                catch (Exception ex)
                {
                    // The stop failure is wrapped in ServiceStartException using the stop message
                    // resource.
                    throw new ServiceStartException(string.Format(
                        CultureInfo.CurrentCulture,
                        StringResources.ServiceContext_ServiceStopException,
                        serviceInterfaceType.FullName), ex);
                }
            }
        }

        /// <summary>
        /// Unregisters a service factory.
        /// </summary>
        /// <param name="serviceInterfaceType">The service interface for the service factory.</param>
        public void UnregisterServiceFactory(Type serviceInterfaceType)
        {
            Validation.NotNull(serviceInterfaceType, "serviceInterfaceType");
            ValidateServiceInterfaceType(serviceInterfaceType);

            IService service;
            // A service created by the factory is discarded along with the factory, so a later
            // lookup cannot keep returning a stale instance.
            if (_services.TryGetValue(serviceInterfaceType, out service))
            {
                // remove the service
                _services.Remove(serviceInterfaceType);

                // stop it if it's running
                if (service.IsStarted)
                {
                    try
                    {
                        service.Stop();
                    }
                    catch (Exception ex)
                    {
                        throw new ServiceStartException(
                            String.Format(CultureInfo.CurrentCulture, StringResources.ServiceContext_ServiceStopException, serviceInterfaceType.FullName),
                        ex);
                    }
                }
            }

            IServiceFactory factory;
            // This throws when no factory exists, even after a matching service has already been
            // removed and stopped above.
            if (!_serviceFactories.TryGetValue(serviceInterfaceType, out factory))
            {
                throw new ServiceFactoryNotAvailableException(String.Format(CultureInfo.CurrentCulture,
                        StringResources.GlobalServiceContext_ServiceFactoryNotAvailable, serviceInterfaceType.FullName));
            }

            _serviceFactories.Remove(serviceInterfaceType);
        }

        /// <summary>
        /// Checks whether a service is available in this service context.
        /// </summary>
        /// <typeparam name="T">The service to check.</typeparam>
        /// <returns>The service instance.</returns>
        public T GetLocalService<T>() where T : IService
        {
            // Lookup is keyed on typeof(T) exactly, so asking for a base interface or the concrete
            // class finds nothing.
            Type t = typeof(T);
            IService service;
            if (!_services.TryGetValue(t, out service))
            {
                IServiceFactory factory;
                if (_serviceFactories.TryGetValue(t, out factory))
                {
                    // The factory runs on first request only. Its result is cached, so later
                    // requests reuse the same instance.
                    service = factory.CreateService();
                    _services[t] = service;
                }
                else
                {
                    return default(T);
                }
            }

            T castService = (T)service;

            // Every lookup starts a service that is not running, including one that was registered
            // directly. If Start throws, the instance stays cached and the next lookup retries it.
            if (!castService.IsStarted)
            {
                try
                {
                    // The service receives this context, not the root, so it resolves its own
                    // dependencies from its registration level upward.
                    castService.Start(this);
                }
                catch (Exception e)
                {
                    throw new ServiceStartException(String.Format(CultureInfo.CurrentCulture, 
                            StringResources.ServiceContext_ServiceStartException, t.FullName), e);
                }
            }

            return castService;
        }

        private static Type FindServiceInterface(Type implementationType)
        {
            Type[] interfaceTypes = implementationType.GetInterfaces();

            Type serviceInterfaceType = typeof(IService);

            foreach (Type t in interfaceTypes)
            {
                // Starting from IService, this keeps the last interface assignable from the
                // current best. It is an approximation, not a guaranteed most-derived interface.
                if (serviceInterfaceType.IsAssignableFrom(t))
                {
                    serviceInterfaceType = t;
                }
            }

            // A return of null means the type implements only IService itself, with no specific
            // service interface.
            if (!serviceInterfaceType.Equals(typeof(IService)))
            {
                return serviceInterfaceType;
            }

            return null;
        }

        private static bool IsServiceType(Type t)
        {
            // Only interfaces qualify, so a concrete class can never be used as a registration
            // key.
            return t.IsInterface && typeof(IService).IsAssignableFrom(t);
        }

        private void ValidateServiceInterfaceType(Type serviceInterfaceType)
        {
            if (!IsServiceType(serviceInterfaceType))
            {
                // we were unable to find a service interface so throw an exception
                throw new InvalidServiceException(String.Format(CultureInfo.CurrentCulture,
                        StringResources.ServiceContext_InvalidServiceInterfaceType, serviceInterfaceType.FullName));
            }
        }

        /// <summary>
        /// Stops all services.
        /// </summary>
        public void StopAll()
        {
            // Stop exceptions are swallowed, so this loop never throws partway through and every
            // service gets a chance to stop. Services stay registered afterwards.
            foreach (IService service in _services.Values)
            {
                if (service.IsStarted)
                {
                    // We don't care if a service implementation fails to stop or throws an unexpected
                    // exception.  At this point the application is, most likely, shutting down!
                    try
                    {
                        service.Stop();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
