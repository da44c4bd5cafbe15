using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications;
using Garletor.MultiTerm.Desktop.Platform.Services;
using IService = Garletor.MultiTerm.Desktop.Platform.Services.IService;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Extends <cref name="ServiceContext"/> to update the GARLETOR MideLix global context,
	/// which is accessible via <cref name="Garletor.MultiTerm.Desktop.Platform.GlobalServices.Context"/>.
	/// </summary>
    internal class GlobalServiceContext : ServiceContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalServiceContext"/> class.
        /// </summary>
        public GlobalServiceContext()
        {
        }

        /// <summary>
        /// Registers the standard services.
        /// </summary>
        public void RegisterStandardServices()
        {
            RegisterService(new LoggingService());            
			RegisterService(new UserSettingsService());
			RegisterService( new ResourceService() );
			RegisterService( new MessageService() );
			RegisterService( new HelpService() );
			RegisterService( new JobService() );
			RegisterService( new UpdateService() );
			RegisterService( new EventAggregator() );
			RegisterService( new NotificationsService() );
		}

		/// <summary>
		/// Returns a service of the specified type.
		/// </summary>
		/// <typeparam name="T">The type of service to return.</typeparam>
		/// <returns>A service of the specified type.</returns>
		/// <exception cref="ServiceNotAvailableException">Thrown when the requested service is not available.</exception>
		public override T GetService<T>()
		{
			Type serviceType = typeof(T);
			// One lock object per type name, shared by every instance because the dictionary is
			// static; types with the same Name in different namespaces share a lock.
			lock( _lockService.GetOrAdd( serviceType.Name, new object() ) )
			{
				// try to get an instance from the store
				T service = GetLocalService<T>();
				if( service != null )
					return service;
				// Plugin services are registered at most once, on the first lookup that misses.
				if( !_pluginServicesRegistered )
				{
					try
					{
						// The flag is set before the call, so a failed registration is not retried
						// and a GetService made during registration does not start it again.
						_pluginServicesRegistered = true;
						GlobalServices.Context.RegisterPluginServices( ServiceScope.Studio );
					}
					catch( Exception ex )
					{
						// A registration failure is only reported; the lookup goes on and may
						// still end in the exception below.
						GlobalServices.MessageService.ShowError( ex, StringResources.Studio_ErrorLoadingGlobalPluginServices );
					}

					// try an get an instance from the store again (there may be
					// a service now which wasn't available before
					service = GetLocalService<T>();
					if( service != null )
						return service;
				}
			}
			// Reached on any miss once plugin services have already been registered, or when the
			// second lookup also misses.
			throw new ServiceNotAvailableException( string.Format( CultureInfo.CurrentCulture, StringResources.GlobalServiceContext_ServiceNotAvailable, typeof(T).FullName ) );
		}

		/// <summary>
		/// Returns a value indicating whether there is an implementation available for a service of the specified type.
		/// </summary>
		/// <typeparam name="T">Type of service to check the availability for,</typeparam>
		/// <param name="service">The service instance if it's available.</param>
		/// <returns>True if there is an implementation available for a service of type T, false otherwise.</returns>
		public override bool TryGetService<T>( out T service )
		{
			try
			{
				// Only ServiceNotAvailableException turns into false; any other exception
				// propagates to the caller.
				service = GetService<T>();
			}
			catch( ServiceNotAvailableException )
			{
				service = default(T);
			}
			catch( Exception ex )
			{
				throw ex;
			}
			return service != null;
		}

		private bool _pluginServicesRegistered;
		private static readonly ConcurrentDictionary<string, object> _lockService = new ConcurrentDictionary<string, object>();
	}
}
