/*
 * Builds a cloud terminology provider for a given URI. Each call creates its own
 * PersistenceService and AuthenticationService, checks the session, and loads the settings saved
 * for the current user. If the user is not logged in, it shows a warning and uses empty settings
 * instead. It then constructs the provider with these objects and the injected services. If
 * anything throws during this, the error is logged and sent to telemetry, and null is returned.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Caching;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Properties;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.ViewModel;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.View;
using Garletor.LanguageCloud.TerminologyProvider.Util;
using Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationResourcesApi.TB.Behaviours;

namespace Garletor.LanguageCloud.TerminologyProvider
{
	public class LanguageCloudTerminologyProviderFactory : ITerminologyProviderFactory
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger _logger;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IProjectsViewService _projectsViewService;
		private readonly IMessageService _messageService;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly ITelemetryService _telemetryService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IApiContext _apiContext;

		/// <summary>
		/// Stores the injected services. The logger factory is kept because each
		/// CreateTerminologyProvider call creates typed loggers for the services it builds.
		/// </summary>
		public LanguageCloudTerminologyProviderFactory( ILoggerFactory loggerFactory, IProjectManagementService projectManagementService, IProjectsViewService projectsViewService, IMessageService messageService, ILanguageCloudService languageCloudService, ILanguageCloudUriHelper uriHelper, ITelemetryService telemetryService, IApiClientBuilder apiClientBuilder, IApiContext apiContext, IEventAggregator eventAggregator )
		{
			_logger = loggerFactory.CreateLogger<LanguageCloudTerminologyProviderFactory>();
			_loggerFactory = loggerFactory;
			_projectManagementService = projectManagementService;
			_projectsViewService = projectsViewService;
			_messageService = messageService;
			_languageCloudService = languageCloudService;
			_uriHelper = uriHelper;
			_telemetryService = telemetryService;
			_apiClientBuilder = apiClientBuilder;
			_apiContext = apiContext;
			_eventAggregator = eventAggregator;
		}

		public ITerminologyProvider CreateTerminologyProvider( Uri terminologyProviderUri )
		{
			_logger.LogInformation( "Cloud-Based Terminology Provider started" );

			// Starts as null so that a failure anywhere in the try block makes the method return
			// null instead of throwing, and callers must handle that.
			LanguageCloudTerminologyProvider languageCloudTerminologyProvider = null;

			// These are new instances on every call, so providers from separate calls do not share
			// persistence or authentication objects.
			var persistenceService = new PersistenceService( _loggerFactory.CreateLogger<PersistenceService>() );
			var loginService = new Authentication.AuthenticationService( persistenceService,
				_languageCloudService, _uriHelper, _loggerFactory.CreateLogger<Authentication.AuthenticationService>(),
				_projectManagementService );

			try
			{
				// The result picks the branch: true loads the user's saved settings, and false
				// shows a warning and continues with empty settings.
				var isAuthorized = loginService.EnsureValidSession(); // login

				IProviderSettings providerSettings;
				if ( isAuthorized )
				{
					// The user name is read only after a successful session check, and Load uses
					// it to find the saved settings.
					var username = _languageCloudService.UserName;

					_logger.LogInformation( "User logged in to Cloud-Based Terminology Provider" );
					providerSettings = persistenceService.Load( username ); // load our providerSettings

					// Load may return nothing for this user, so the fallback settings carry only
					// the User, which keeps them tied to the logged-in account.
					if ( providerSettings == null )
					{
						_logger.LogError( "Provider settings are null" );
						providerSettings = new ProviderSettings {User = username};
					}
				}
				else
				{
					var msg = Resources.ProviderError_NotConfigured_line_1 + Environment.NewLine +
					          Resources.ProviderError_NotConfigured_line_2;

					// An unauthorized user still gets a provider object, built with default
					// settings, and the warning appears before it is constructed.
					providerSettings = new ProviderSettings();
					_messageService.ShowWarning( msg, Resources.LCTerminologyProviderName );
				}

				// The provider gets the same loginService and persistenceService instances that
				// were used above, so its later loads and logins share their state.
				languageCloudTerminologyProvider = new LanguageCloudTerminologyProvider( terminologyProviderUri,
					providerSettings, loginService, persistenceService, _telemetryService, _loggerFactory, _messageService,
					_apiClientBuilder, _apiContext, _eventAggregator, _projectManagementService, _projectsViewService );
			}
			catch ( Exception e )
			{
				// Every exception is swallowed here, including ones from the message service or
				// the provider constructor, so the method returns null.
				_logger.LogError( e, "Error during initialization" );
				_telemetryService.TrackException( e );
			}

			return languageCloudTerminologyProvider;
		}

		/// <summary>
		/// Delegates to the same static check that the WinForms UI uses, so both parts agree on
		/// which URIs belong to this provider.
		/// </summary>
		public bool SupportsTerminologyProviderUri( Uri terminologyProviderUri )
		{
			return LanguageCloudTerminologyProvider.SupportsUri( terminologyProviderUri );
		}
	}
}
