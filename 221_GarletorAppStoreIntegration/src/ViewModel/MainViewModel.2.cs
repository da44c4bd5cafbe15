/*
 * Runs the main app store window: it holds the settings, installed, two app store and resource
 * info view models and the shared loading state. The constructor loads settings, subscribes to
 * every plugin's command-manager events and then builds the child view models, with settings
 * first. Plugin install, download, update and delete events set or clear LoadingMessage, which
 * drives IsLoading. When an install, update or delete finishes, the installed and app store view
 * models are rebuilt and the user may be asked to restart. A repository selection change shows a
 * generic loading message, then reloads plugin status, resubscribes and rebuilds the views.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class MainViewModel : ViewModelBase, IDisposable
	{
		private readonly IStudio _studio;
		private readonly IDirectory _directory;
		private readonly IProcessStarter _processStarter;
		private readonly ITelemetryService _telemetryService;
		private readonly IAppStoreIntegration _appStoreIntegration;
		private readonly IPluginService _pluginService;
		private readonly IMessageService _messageService;
		private readonly ISettingsService _settingsService;
		/// <summary>
		/// The settings are loaded once here and only UIScale is read from them; OpenFileLocation
		/// loads settings again to get the current download folder.
		/// </summary>
		private readonly Settings _settings;
		private readonly AppStoreTracker _appStoreTracker;
		private SettingsViewModel _settingsViewModel;
		private InstalledViewModel _installedViewModel;
		private AppStoreViewModel _daldavelAppStoreViewModel;
		private AppStoreViewModel _privateAppStoreViewModel;
		private ResourceInfoViewModel _resourceInfoViewModel;
		private int _selectedTabIndex;
		private float _uiScale;
		private string _loadingMessage = string.Empty;
		/// <summary>
		/// Both ask flags start true and become false once the user chooses to remember an answer,
		/// for the lifetime of this instance.
		/// </summary>
		private bool _askToRestartDrarovex = true;
		private bool _askToOpenFileLocation = true;

		public MainViewModel(IStudio studio, IDirectory directory, IProcessStarter processStarter, ITelemetryService telemetryService, IAppStoreIntegration appStoreIntegration)
		{
			_studio = studio;
			_directory = directory;
			_processStarter = processStarter;
			_telemetryService = telemetryService;
			_appStoreIntegration = appStoreIntegration;
			_pluginService = _appStoreIntegration.PluginService;
			_messageService = _appStoreIntegration.MessageService;
			_settingsService = _appStoreIntegration.SettingsService;
			_settings = _settingsService.LoadSettings();
			_appStoreTracker = new AppStoreTracker(_telemetryService);
			UIScale = _settings.UIScale;

			ApplyZoomValueCommand = new RelayCommand<object>(ApplyZoomValue);
			SwitchViewCommand = new RelayCommand<ViewType>(SwitchView);

			// InitializeViews creates SettingsViewModel before the others, and the zoom and
			// content display handlers rely on it.
			InitializePlugins();
			InitializeViews();
		}

		public SettingsViewModel SettingsViewModel
		{
			get => _settingsViewModel;
			private set
			{
				_settingsViewModel = value;
				OnPropertyChanged(nameof(SettingsViewModel));
			}
		}

		public InstalledViewModel InstalledViewModel
		{
			get => _installedViewModel;
			private set
			{
				_installedViewModel = value;
				OnPropertyChanged(nameof(InstalledViewModel));
			}
		}

		public AppStoreViewModel DaldavelAppStoreViewModel
		{
			get => _daldavelAppStoreViewModel;
			private set
			{
				_daldavelAppStoreViewModel = value;
				OnPropertyChanged(nameof(DaldavelAppStoreViewModel));
			}
		}

		public AppStoreViewModel PrivateAppStoreViewModel
		{
			get => _privateAppStoreViewModel;
			private set
			{
				_privateAppStoreViewModel = value;
				OnPropertyChanged(nameof(PrivateAppStoreViewModel));
			}
		}

		public ResourceInfoViewModel ResourceInfoViewModel
		{
			get => _resourceInfoViewModel;
			private set
			{
				_resourceInfoViewModel = value;
				OnPropertyChanged(nameof(ResourceInfoViewModel));
			}
		}

		public int SelectedTabIndex
		{
			get => _selectedTabIndex;
			set
			{
				// Only a real change raises the notification, so re-selecting the current tab does
				// nothing.
				if (_selectedTabIndex != value)
				{
					_selectedTabIndex = value;
					OnPropertyChanged(nameof(SelectedTabIndex));
				}
			}
		}

		public float UIScale
		{
			get => _uiScale;
			set
			{
				_uiScale = value;
				OnPropertyChanged(nameof(UIScale));
			}
		}

		public string LoadingMessage
		{
			get => _loadingMessage;
			set
			{
				_loadingMessage = value;
				OnPropertyChanged(nameof(LoadingMessage));
				// IsLoading is derived from LoadingMessage, so both notifications are raised
				// together.
				OnPropertyChanged(nameof(IsLoading));
			}
		}
		
		public bool IsLoading
		{
			get => !string.IsNullOrEmpty(LoadingMessage);
		}

		public ICommand ApplyZoomValueCommand { get; }
		public ICommand SwitchViewCommand { get; }

		/// <summary>
		/// Detaches the handlers from the settings view model and from each plugin currently
		/// returned by PluginsFromAllEnabledLocations, mirroring InitializeSettings and
		/// InitializePlugins.
		/// </summary>
		public void Dispose()
		{
			SettingsViewModel.Dispose();
			SettingsViewModel.UIScaleChanged -= UIScaleChanged;
			SettingsViewModel.ContentDisplayChanged -= ContentDisplayChanged;
			SettingsViewModel.RepositoriesSelectionChanged -= RepositoriesSelectionChanged;
			var plugins = _pluginService.PluginsFromAllEnabledLocations;
			foreach (var plugin in plugins)
			{
				plugin.PluginCommandManager.InstallationStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.InstallationFinished -=  FinishPluginInstall;
				plugin.PluginCommandManager.DownloadingFinished -= FinishPluginDownload;
				plugin.PluginCommandManager.DownloadingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.UpdatingFinished -=  FinishPluginUpdate;
				plugin.PluginCommandManager.UpdatingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.PluginDeletedRaised -=  FinishPluginDeletion;
			}
			GC.SuppressFinalize(this);
		}

		private void InitializeViews()
		{
			InitializeSettings();
			RefreshAppStoreViews();
			InitializeResourceInfo();
		}

		/// <summary>
		/// Replaces InstalledViewModel and both store view models with new instances, so a rebuilt
		/// installed view starts with no text query.
		/// </summary>
		private void RefreshAppStoreViews()
		{
			InitializeInstalled();
			InitializeAppStores();
		}

		private void InitializeResourceInfo()
		{
			ResourceInfoViewModel = new ResourceInfoViewModel(_processStarter);
		}

		private void InitializeInstalled()
		{
			// A null installed list is treated as empty.
			var installedPlugins = _pluginService.InstalledPlugins ?? new ObservableCollection<Plugin>();
			InstalledViewModel = new InstalledViewModel(_appStoreIntegration, installedPlugins);
		}

		private void InitializeSettings()
		{
			SettingsViewModel = new SettingsViewModel(_directory, _appStoreIntegration);
			// Removing before adding keeps at most one subscription of each handler on this
			// settings view model.
			SettingsViewModel.UIScaleChanged -= UIScaleChanged;
			SettingsViewModel.ContentDisplayChanged -= ContentDisplayChanged;
			SettingsViewModel.RepositoriesSelectionChanging -= ShowLoadingScreenAsync;
			SettingsViewModel.RepositoriesSelectionChanged -= RepositoriesSelectionChanged;
			SettingsViewModel.UIScaleChanged += UIScaleChanged;
			SettingsViewModel.ContentDisplayChanged += ContentDisplayChanged;
			SettingsViewModel.RepositoriesSelectionChanging += ShowLoadingScreenAsync;
			SettingsViewModel.RepositoriesSelectionChanged += RepositoriesSelectionChanged;
		}

		/// <summary>
		/// This runs again after repository changes. Removing each handler before adding it keeps
		/// an event on an already subscribed plugin from calling the handler twice.
		/// </summary>
		private void InitializePlugins()
		{
			var plugins = _pluginService.PluginsFromAllEnabledLocations ?? new ObservableCollection<Plugin>();
			foreach (var plugin in plugins)
			{
				plugin.PluginCommandManager.InstallationStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.InstallationFinished -=  FinishPluginInstall;
				plugin.PluginCommandManager.DownloadingFinished -= FinishPluginDownload;
				plugin.PluginCommandManager.DownloadingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.UpdatingFinished -=  FinishPluginUpdate;
				plugin.PluginCommandManager.UpdatingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.PluginDeletedRaised -=  FinishPluginDeletion;
				plugin.PluginCommandManager.InstallationStarted += ShowLoadingScreen;
				plugin.PluginCommandManager.InstallationFinished +=  FinishPluginInstall;
				plugin.PluginCommandManager.DownloadingFinished += FinishPluginDownload;
				plugin.PluginCommandManager.DownloadingStarted += ShowLoadingScreen;
				plugin.PluginCommandManager.UpdatingFinished +=  FinishPluginUpdate;
				plugin.PluginCommandManager.UpdatingStarted += ShowLoadingScreen;
				plugin.PluginCommandManager.PluginDeletedRaised +=  FinishPluginDeletion;
			}
		}

		private void InitializeAppStores()
		{
			// Store lists include only plugins with no manifest, not installed and not marked
			// duplicate.
			bool IsValidAppStorePlugin(Plugin plugin) => plugin.PluginManifest == null && plugin.HasBeenInstalled == false && plugin.IsDuplicate == false;

			var officialPlugins = _pluginService.OfficialPlugins?.Where(IsValidAppStorePlugin) ?? Array.Empty<Plugin>();
			DaldavelAppStoreViewModel = new AppStoreViewModel(_appStoreIntegration, officialPlugins);
			var privatePlugins = _pluginService.PrivatePlugins?.Where(IsValidAppStorePlugin) ?? Array.Empty<Plugin>();
			PrivateAppStoreViewModel = new AppStoreViewModel(_appStoreIntegration, privatePlugins);
		}

		private void ContentDisplayChanged(object sender, EventArgs e)
		{
			// The same listing choice is pushed to both the official and the private store views.
			DaldavelAppStoreViewModel.ChangeContentDisplayTypeCommand.Execute(SettingsViewModel.SelectedListing);
			PrivateAppStoreViewModel.ChangeContentDisplayTypeCommand.Execute(SettingsViewModel.SelectedListing);
		}

		private void ApplyZoomValue(object parameter)
		{
			// The parameter is parsed with the invariant culture, so "0.1" adds 0.1 and "-0.1"
			// subtracts 0.1 from the current scale, and unparsable input is ignored.
			if (!float.TryParse(parameter.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out var zoomValue))
			{
				return;
			}
			
			// A zero step resets the scale to 1.0 rather than adding nothing.
			if (zoomValue == 0)
			{
				SettingsViewModel.UIScale = 1.0f;
				return;
			}

			SettingsViewModel.UIScale += zoomValue;
		}

		private void SwitchView(ViewType viewType)
		{
			// The tab index is the numeric ViewType value, so the tab order must match the enum
			// values.
			SelectedTabIndex = (int)viewType;
		}

		private void ShowLoadingScreen(object sender, PluginEventArgs e)
		{
			var plugin = e.Plugin;
			// Example: a plugin with no manifest shows the install message, a plugin with a
			// manifest shows the update message, and a non-plugin item shows the download message.
			LoadingMessage = plugin.IsPlugin
			                 ? plugin.PluginManifest == null
				                 ? StringResources.LoadingAction_Install
				                 : StringResources.LoadingAction_Update
			                 : StringResources.LoadingAction_Download;
		}

		/// <summary>
		/// Raised while the repository selection is changing; the generic message stays until
		/// RepositoriesSelectionChanged clears it, and the one-second delay holds the handler's
		/// task open.
		/// </summary>
		private async Task ShowLoadingScreenAsync()
		{
			LoadingMessage = StringResources.LoadingAction_Generic;
			await Task.Delay(1000);
		}

		private void FinishPluginInstall(object sender, PluginEventArgs e)
		{
			// The message is cleared before the null check, so the loading overlay closes even
			// without event data.
			LoadingMessage = string.Empty;

			if (e == null)
			{
				return;
			}

			var plugin = e.Plugin;
			_appStoreTracker.TrackPluginInstall(plugin.Id, plugin.Name);
			// The views are rebuilt before PluginChangedCommand runs and before the restart
			// prompt.
			RefreshAppStoreViews();
			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin);
			AskRestartMideLix(plugin.Name, "installed");
		}

		/// <summary>
		/// A download is tracked as an install but does not rebuild the views; the user is offered
		/// the file location instead of a restart.
		/// </summary>
		private void FinishPluginDownload(object sender, PluginEventArgs e)
		{
			LoadingMessage = string.Empty;

			if (e == null)
			{
				return;
			}

			var plugin = e.Plugin;
			_appStoreTracker.TrackPluginInstall(plugin.Id, plugin.Name);
			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin);
			AskToOpenFileLocation(plugin);
		}

		private void OpenFileLocation(Plugin plugin)
		{
			// Nothing opens for a non-plugin that is not downloaded, or for a plugin whose
			// manifest has no file path.
			if((!plugin.IsPlugin && !plugin.IsDownloaded) || (plugin.IsPlugin && string.IsNullOrEmpty(plugin.PluginManifest.PluginFilePath))) return;
			// Plugins open their manifest file path; other items open the external apps download
			// folder from freshly loaded settings.
			var externalAppDownloadFolder = plugin.IsPlugin
				? plugin.PluginManifest.PluginFilePath
				: _settingsService.LoadSettings().ExternalAppsDownloadFolder;
			FileHelper.OpenFileLocation(externalAppDownloadFolder);
		}

		/// <summary>
		/// Unlike install, an update is not sent to the tracker.
		/// </summary>
		private void FinishPluginUpdate(object sender, PluginEventArgs e)
		{
			LoadingMessage = string.Empty;

			if (e == null)
			{
				return;
			}

			var plugin = e.Plugin;
			RefreshAppStoreViews();
			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin);
			AskRestartMideLix(plugin.Name, "updated");
		}

		public void FinishPluginDeletion(object sender, PluginEventArgs e)
		{
			// Unlike the other finish handlers, this one does not check e for null or clear
			// LoadingMessage.
			var plugin = e.Plugin;
			RefreshAppStoreViews();
			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin);
			AskRestartMideLix(plugin.Name, "deleted");
		}

		private (bool shouldPerformAction, bool repeatQuestion) ShouldPerformAction(string message, string title, bool repeatQuestion)
		{
			// With asking turned off, no dialog is shown and the result is (true, true): the
			// action runs and the answer stays remembered.
			if (!repeatQuestion)
			{
				return (true, !repeatQuestion);
			}

			// The dialog offers Yes and No; only Yes performs the action, and the second value is
			// the user's remember choice.
			var (dialogResult, isToBeRemembered) = _messageService.AskRepeatedQuestion(message, title, Garletor.Platform.Interfaces.UI.Buttons.YesNo);
			return (dialogResult == Garletor.Platform.Interfaces.UI.Buttons.Yes, isToBeRemembered);
		}

		private void AskToOpenFileLocation(Plugin plugin)
		{
			var message = string.Format(StringResources.PluginAction_OperationComplete_OpenFileLocation, plugin.Name);
			var result = ShouldPerformAction(message, StringResources.PluginAction_OperationComplete_Title, _askToOpenFileLocation);
			// The returned flag means the answer is to be remembered, so the stored ask-flag is that value inverted.
			_askToOpenFileLocation = !result.repeatQuestion;
			if (result.shouldPerformAction)
			{
				OpenFileLocation(plugin);
			}
		}

		private void AskRestartMideLix(string pluginName, string action)
		{
			// Once a remembered answer has turned the flag off, no restart happens at all. By
			// contrast, AskToOpenFileLocation still opens the location because ShouldPerformAction
			// returns true.
			if (!_askToRestartDrarovex)
			{
				return;
			}
			var message = string.Format(StringResources.PluginAction_OperationComplete_RestartMessage, pluginName, action);
			var result = ShouldPerformAction(message, StringResources.PluginAction_OperationComplete_Title, _askToRestartDrarovex);
			_askToRestartDrarovex = !result.repeatQuestion;
			if (result.shouldPerformAction)
			{
				_studio.Restart();
			}
		}

		private void UIScaleChanged(object sender, EventArgs e)
		{
			// The new scale arrives as the sender and is parsed with the current culture; a value
			// that cannot be parsed leaves UIScale unchanged.
			if (float.TryParse(sender.ToString(), out var newScale))
			{
				UIScale = newScale;
			}
		}

		private void RepositoriesSelectionChanged(object sender, EventArgs e)
		{
			// Plugin status is revalidated before resubscribing, so handlers attach to the plugins
			// of the newly enabled locations before the views are rebuilt.
			_pluginService.ValidateLoadStatus();
			
			LoadingMessage = string.Empty;
			InitializePlugins();
			RefreshAppStoreViews();
		}
	}
}
