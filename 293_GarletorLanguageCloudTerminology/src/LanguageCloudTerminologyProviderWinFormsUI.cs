/*
 * Provides the user interface for the cloud terminology provider. Browse creates a new provider
 * through a settings dialog, Edit reconfigures an existing one, and the class also reports display
 * info and which URIs it supports. The constructor builds one PersistenceService and one
 * AuthenticationService that Browse and Edit both use, wraps the shared cache provider, and
 * registers an edit behaviour that routes back into Edit. Both dialog paths log in first and load
 * the settings saved for the current user. When the dialog is accepted, they stamp the session
 * user name onto the resulting settings and save them. Edit also clears all caches and raises the
 * static SettingsChanged event.
 */
using System;
using System.Windows.Forms;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Caching;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Model.Exceptions;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.View;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.ViewModel;
using Microsoft.Extensions.Logging;
using Garletor.LanguageCloud.TerminologyProvider.Properties;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Behaviours;

namespace Garletor.LanguageCloud.TerminologyProvider
{
	public class LanguageCloudTerminologyProviderWinFormsUI : ITerminologyProviderWinFormsUI
	{
		/// <summary>
		/// The event is static, so subscribers hear about edits made through any instance. It is
		/// raised only at the end of a successful Edit.
		/// </summary>
		public static event EventHandler SettingsChanged;

		private readonly ILogger<LanguageCloudTerminologyProviderWinFormsUI> _logger;
		private readonly IAuthenticationService _loginService;
		/// <summary>
		/// This is a single instance that Browse and Edit both use to load and save the settings,
		/// which are keyed by user name.
		/// </summary>
		private readonly PersistenceService _persistenceService;
		private readonly ITelemetryService _telemetryService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IHelpService _helpService;
		private readonly ICacheProvider _cacheProvider;
		private readonly IMessageService _messageService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IProjectsViewService _projectsViewService;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IApiContext _apiContext;

		private readonly ITerminologyProviderBehaviourFactory _terminologyProviderBehaviourFactory;
		private readonly ITerminologyProviderBehaviourHost _terminologyProviderBehaviourHost;

		public LanguageCloudTerminologyProviderWinFormsUI( ILoggerFactory loggerFactory,
			ILanguageCloudService languageCloudService, ILanguageCloudUriHelper uriHelper,
			IApiClientBuilder apiClientBuilder, IApiContext apiContext,     
			IMessageService messageService, ITelemetryService telemetryService,
			IEventAggregator eventAggregator, IHelpService helpService, IProjectManagementService projectManagementService,
		 	IProjectsViewService projectsViewService, ITerminologyProviderBehaviourFactory terminologyProviderBehaviourFactory, 
			ITerminologyProviderBehaviourHost terminologyProviderBehaviourHost )
		{
			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_telemetryService = telemetryService;
			_eventAggregator = eventAggregator;
			_helpService = helpService;
			_projectManagementService = projectManagementService;    
			_projectsViewService = projectsViewService;
			_messageService = messageService;
			_loggerFactory = loggerFactory;
			_logger = loggerFactory.CreateLogger<LanguageCloudTerminologyProviderWinFormsUI>();
			_apiContext = apiContext;
			_persistenceService = new PersistenceService( loggerFactory.CreateLogger<PersistenceService>() );
			_loginService = new AuthenticationService( _persistenceService, _languageCloudService, uriHelper, 
				loggerFactory.CreateLogger<AuthenticationService>(),
				projectManagementService );

			// Wraps the process-wide CacheProvider.Instance together with the telemetry service.
			// Edit uses it to reset all caches after saving.
			_cacheProvider = new CacheProviderWithTelemetry( CacheProvider.Instance, _telemetryService );

			_terminologyProviderBehaviourFactory = terminologyProviderBehaviourFactory;
			_terminologyProviderBehaviourHost = terminologyProviderBehaviourHost;

			// Must run after both behaviour fields are assigned, because RegisterBehaviours reads
			// them.
			RegisterBehaviours();
		}


		public string TypeName => Resources.LCTerminologyProviderName;

		/// <summary>
		/// Called when a list of terminology providers is needed, e.g. in the resource list dialog. 
		/// If the dialog is canceled, no provider is returned; when accepted the configured provider is returned.
		/// </summary>
		public ITerminologyProvider[] Browse( IWin32Window owner )
		{
			// Holds at most one provider. An empty array is returned on a failed login, a
			// cancelled dialog, or a handled error.
			var terminologyProviders = new System.Collections.Generic.List<ITerminologyProvider>();

			try
			{
				var isAuthorized = _loginService.EnsureValidSession();
				if ( !isAuthorized ) // login
				{
					// A failed login returns an empty array silently, unlike Edit, which shows a
					// warning.
					return terminologyProviders.ToArray(); // ... return earlier
				}

				var providerSettings = _persistenceService.Load( _languageCloudService.UserName );
				// The provider is built with a null URI because no existing provider is being
				// browsed.
				var languageCloudTerminologyProvider = new LanguageCloudTerminologyProvider( null, providerSettings,
					_loginService, _persistenceService, _telemetryService, _loggerFactory, _messageService,
					_apiClientBuilder, _apiContext, _eventAggregator, _projectManagementService,
					_projectsViewService );

				var projectSettings = languageCloudTerminologyProvider.ProjectSettings;
				var terminologyService = languageCloudTerminologyProvider.TerminologyService;

				var settingsViewModel =
					new SettingsViewModel( providerSettings, terminologyService, _loginService, _helpService, projectSettings, 
						false, _messageService, _eventAggregator );

				var settingsWindow = new SettingsWindow( settingsViewModel );
				settingsViewModel.SetProjectSettings(projectSettings); // This needs to be after Window creation to load the username


				var dialogResult = settingsWindow.ShowDialog();
				// Settings are saved only when ShowDialog returns exactly true and the view
				// model's settings are the concrete ProviderSettings type. Otherwise nothing is
				// saved and the result is empty.
				if ( dialogResult is true && settingsViewModel.ProviderSettings is ProviderSettings newProviderSetting )
				{
					// The user is overwritten with the current session's user name, so the saved
					// settings are filed under the account that is logged in now.
					newProviderSetting.User = _languageCloudService.UserName;
					_persistenceService.AddSettings( newProviderSetting, false );
					terminologyProviders.Add( languageCloudTerminologyProvider );
				}
			}
			catch ( ProviderException e )
			{
				_logger.LogError( e, "Error during browse" );
				// Only this error code is shown as a warning, and the method then returns an empty
				// array. Any other ProviderException is rethrown to the caller, because the catch
				// (Exception) below does not catch an exception thrown from a sibling catch block.
				if ( e.ErrorCode == "insufficient.authorization" )
				{
					_messageService.ShowWarning( e.Message );
				}
				else
				{
					throw;
				}
			}
			catch ( Exception e )
			{
				// All other exceptions are reported through the message strategy, and the method
				// returns an empty array.
				var exceptionHandler = new CloudTerminologyExceptionHandler( new MessageHandlingStrategy( _messageService ) );
				exceptionHandler.HandleException( e );
			}

			return terminologyProviders.ToArray();
		}

		/// <summary>
		/// Called when an existing terminology provider is selected and the user wants to edit it. Returns true
		/// when the settings were changed and saved.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="terminologyProvider"></param>
		/// <returns></returns>
		public bool Edit( IWin32Window owner, ITerminologyProvider terminologyProvider )
		{
			try
			{
				// Uses the elapsed-time variant of the session check. A failure shows the same
				// not-configured warning that the factory shows, and returns false.
				var isAuthorized = _loginService.EnsureValidSessionWithElapsingTime();
				if ( !isAuthorized ) // login
				{
					// Refresher was unsuccessful - we need to login
					_messageService.ShowWarning(
						Resources.ProviderError_NotConfigured_line_1 + Environment.NewLine +
						Resources.ProviderError_NotConfigured_line_2, Resources.LCTerminologyProviderName );
					return false;
				}

				// Providers of any other type are rejected with false and no message.
				if ( terminologyProvider is not LanguageCloudTerminologyProvider provider )
				{
					return false;
				}

				var projectSettings = provider.ProjectSettings;

				var providerSettings = _persistenceService.Load( _languageCloudService.UserName );
				// Uninitialized saved settings are replaced with the ones held by
				// SettingsStorage.Instance before the dialog opens.
				if ( !providerSettings.IsInitialized() )
				{
					providerSettings = SettingsStorage.Instance.GetProviderSettings();
				}

				var terminologyService = provider.TerminologyService;
				var settingsViewModel = new SettingsViewModel( providerSettings, terminologyService, _loginService,
					_helpService, projectSettings, provider.ProjectSettings.IsLanguageCloudProject, _messageService, 
					_eventAggregator );

				var settingsWindow = new SettingsWindow( settingsViewModel );

				var dialogResult = settingsWindow.ShowDialog(); // show modal dialog
				// A cancelled or closed dialog returns false, so nothing is saved and the caches
				// are left as they are.
				if ( dialogResult is not true )
				{
					return false;
				}

				var newSettings = settingsViewModel.ProviderSettings;
				// The user is set on newSettings, the object that gets saved; it is not
				// necessarily the same instance as the loaded settings object.
				newSettings.User = _languageCloudService.UserName;
				_persistenceService.AddSettings( newSettings, false );
				// The caches are reset after the save and before SettingsChanged is raised, so
				// handlers run against cleared caches.
				_cacheProvider.ResetAllCaches( "Settings changed." );

				SettingsChanged?.Invoke( this, EventArgs.Empty ); // notify...

				return true;
			}
			catch ( Exception e )
			{
				// Any failure, including one during saving or cache reset, is shown to the user
				// and reported as false, meaning no change.
				var exceptionHandler = new CloudTerminologyExceptionHandler( new MessageHandlingStrategy(_messageService ) );
				exceptionHandler.HandleException( e );
				return false;
			}
		}

		/// <summary>
		/// Returns a provider display info instance containing a name and a tooltip.
		/// </summary>
		/// <param name="terminologyProviderUri"></param>
		/// <returns></returns>
		public TerminologyProviderDisplayInfo GetDisplayInfo( Uri terminologyProviderUri )
		{
			// For a URI with host "example.com", the tooltip reads as the provider name followed
			// by " (example.com)".
			return new TerminologyProviderDisplayInfo
			{
				Name = Resources.LCTerminologyProviderName,
				TooltipText = $"{Resources.LCTerminologyProviderName} ({terminologyProviderUri.Host})"
			};
		}

		public bool SupportsTerminologyProviderUri( Uri terminologyProviderUri )
		{
			return LanguageCloudTerminologyProvider.SupportsUri( terminologyProviderUri );
		}

		public T GetBehaviour<T>() where T : ITerminologyProviderBehaviour
		{
			// Whatever the host has registered is returned, including the edit behaviour added in
			// RegisterBehaviours.
			return _terminologyProviderBehaviourHost.GetBehaviour<T>();
		}

		private void RegisterBehaviours()
		{
			// Edit is passed as a delegate, so invoking this behaviour runs the same login, dialog
			// and save flow as a direct Edit call.
			var editBehaviour = _terminologyProviderBehaviourFactory.GetEditBehaviour( Edit );
			_terminologyProviderBehaviourHost.RegisterBehaviour( editBehaviour );
		}
	}
}
