using System;
using System.Collections.Concurrent;
using System.Globalization;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// The application's service context. The application registers its services here from its
    /// container at start-up; a service asked for that nobody registered is reported as not available.
    /// </summary>
    internal class GlobalServiceContext : ServiceContext
    {
        private static readonly ConcurrentDictionary<Type, object> LockService = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// Only the logging service is registered up front, as the platform's own services (the jobs, the user
        /// settings) log through it; the application's bootstrapper registers the other standard services from its
        /// container.
        /// </summary>
        public void RegisterStandardServices()
        {
            RegisterService(new LoggingService());
        }

        public override T GetService<T>()
        {
            lock (LockService.GetOrAdd(typeof(T), _ => new object()))
            {
                var service = GetLocalService<T>();
                if (service != null)
                {
                    return service;
                }
            }

            throw new ServiceNotAvailableException(string.Format(CultureInfo.CurrentCulture,
                StringResources.GlobalServiceContext_ServiceNotAvailable, typeof(T).FullName));
        }

        public override bool TryGetService<T>(out T service)
        {
            try
            {
                service = GetService<T>();
            }
            catch (ServiceNotAvailableException)
            {
                service = default(T);
            }

            return service != null;
        }
    }
}
