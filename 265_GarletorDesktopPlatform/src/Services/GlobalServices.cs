using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Provides helper methods for getting major services from the global service context, as well as for
	/// registering services with the global services context.
	/// </summary>
	public static class GlobalServices
	{
		/// <summary>
		/// There is one context for the whole process. Standard services are registered on the
		/// first read of Context, not here.
		/// </summary>
		private static GlobalServiceContext _context = new GlobalServiceContext();
		private static bool _registeringStandardServices;
		private static volatile bool _standardServicesRegistered;

		/// <summary>
		/// Gets the global Studio service context.
		/// </summary>
		public static IServiceContext Context
		{
			get
			{
				// The flag is set before registration, so a nested read of Context during
				// RegisterStandardServices on the same thread returns the context instead of
				// registering again.
				if ( !_standardServicesRegistered )
				{
					lock ( _context )
					{
						if ( !_registeringStandardServices )
						{
							_registeringStandardServices = true;
							_context.RegisterStandardServices();
							_standardServicesRegistered = true;
						}
					}
				}

				return _context;
			}
		}

		/// <summary>
		/// Provides access to the logging service, or null if logging service is not available
		/// </summary>
		public static ILoggingService LoggingService
		{
			get
			{
				ILoggingService logging = null;
				// TryGetService leaves the value null when the service is absent. This property
				// therefore returns null, while the other properties throw.
				Context.TryGetService( out logging );
				return logging;
			}
		}

		/// <summary>
		/// Provides access to the user settings service.
		/// If the service is not available <see cref="GetService{TService}"/> will raise an exception.
		/// </summary>
		public static IUserSettingsService UserSettingsService
		{
			get
			{
				return Context.GetService<IUserSettingsService>();
			}
		}

		/// <summary>
		/// Provides access to the resource service.
		/// If the service is not available <see cref="GetService{TService}"/> will raise an exception.
		/// </summary>
		public static IResourceService ResourceService
		{
			get
			{
				return Context.GetService<IResourceService>();
			}
		}

		/// <summary>
		/// Provides access to the message service.
		/// If the service is not available <see cref="GetService{TService}"/> will raise an exception.
		/// </summary>
		public static IMessageService MessageService
		{
			get
			{
				return Context.GetService<IMessageService>();
			}
		}

		/// <summary>
		/// Provides access to the help service.
		/// If the service is not available <see cref="GetService{TService}"/> will raise an exception.
		/// </summary>
		public static IHelpService HelpService
		{
			get
			{
				return Context.GetService<IHelpService>();
			}
		}

		/// <summary>
		/// Provides access to the job service.
		/// If the service is not available <see cref="GetService{TService}"/> will raise an exception.
		/// </summary>
		public static IJobService JobService
		{
			get
			{
				return Context.GetService<IJobService>();
			}
		}

		/// <summary>
		/// Provides access to the update service.
		/// If the service is not available <see cref="GetService{TService}"/> will raise an exception.
		/// </summary>
		public static IUpdateService UpdateService
		{
			get
			{
				return Context.GetService<IUpdateService>();
			}
		}
	
		/// <summary>
		/// Gets the exception handling service.
		/// </summary>
		public static IExceptionHandlingService ExceptionHandlingService
		{
			get
			{
				return Context.GetService<IExceptionHandlingService>();
			}
		}

		/// <summary>
		/// Gets the licensing service.
		/// </summary>
		public static ILicensingService LicensingService
		{
			get
			{
				return Context.GetService<ILicensingService>();
			}
		}
	}
}
