/*
 * Drives the main app-store window. It builds child view models for settings, installed plugins,
 * the official and private stores, the private repository table and resource info, and exposes
 * them as bindable properties. Plugin lists come from the plugin service taken from the app-store
 * integration. Each time that service raises its refreshed event, plugin subscriptions are renewed
 * and the installed and store views are rebuilt. Each plugin's command manager reports the start
 * and end of installs, downloads, updates and deletions; these set or clear LoadingMessage, record
 * installs through the tracker, and may offer to restart the host or open the file location. UI
 * scale and content display changes flow in from the settings view model, and Dispose detaches the
 * handlers attached to settings, the repository table and plugin command managers.
 */
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using IProcessStarter = Garletor.Desktop.Platform.Services.IProcessStarter;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.ViewModel
{
	/// <summary>
	/// Implements IDisposable because it subscribes to events on objects such as the plugin
	/// service, and those subscriptions keep this instance reachable until they are removed.
	/// </summary>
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
		private readonly ILoggerFactory _loggerFactory;
		private readonly IManageFileDialog _manageFileDialog;
		/// <summary>
		/// Loaded once in the constructor and only read for the starting UI scale; OpenFileLocation
		/// reloads settings instead of using this copy.
		/// </summary>
		private readonly Settings _settings;
		private readonly AppStoreTracker _appStoreTracker;
		/// <summary>
		/// Empty means no loading screen; IsLoading is derived from this value being non-empty.
		/// </summary>
		private string _loadingMessage = string.Empty;
		/// <summary>
		/// Starts true so the first completed install, update or deletion asks about restarting.
		/// </summary>
		private bool _askToRestartDrarovex = true;
		/// <summary>
		/// Starts true so the first finished download prompts; once false, ShouldPerformAction
		/// treats opening the location as confirmed, so it happens without asking.
		/// </summary>
		private bool _askToOpenFileLocation = true;

		public MainViewModel(IStudio studio, IDirectory directory, IProcessStarter processStarter,
			ITelemetryService telemetryService, IAppStoreIntegration appStoreIntegration, ILoggerFactory loggerFactory,
			IManageFileDialog manageFileDialog)
		{
			_studio = studio;
			_directory = directory;
			_processStarter = processStarter;
			_telemetryService = telemetryService;
			_appStoreIntegration = appStoreIntegration;
			_loggerFactory = loggerFactory;
			_manageFileDialog = manageFileDialog;

			// These three services are read from the integration object rather than injected, so
			// this class uses the same instances the integration exposes.
			_pluginService = _appStoreIntegration.PluginService;
			_messageService = _appStoreIntegration.MessageService;
			_settingsService = _appStoreIntegration.SettingsService;

			//load cached settings
			_settings = _settingsService.LoadSettings();
			_appStoreTracker = new AppStoreTracker(_telemetryService);

			// The starting scale comes from cached settings; after that it changes only through
			// UIScaleChanged.
			UIScale = _settings.UIScale;

			ApplyZoomValueCommand = new RelayCommand<object>(ApplyZoomValue);

			SwitchViewCommand = new RelayCommand<ViewType>(SwitchView);

			// Creates the repository table and settings view model that Dispose later detaches
			// from, and builds the store views from whatever plugin lists exist now.
			InitializeViews();

			//subscribe to refreshed event
			_pluginService.PluginsListRefreshed += PluginService_PluginsListRefreshed;

			// The refreshed handler is attached before this check, so a refresh that ends right
			// after it still reaches PluginService_PluginsListRefreshed. While a refresh runs,
			// only the loading screen is shown. The returned task is discarded, so the constructor
			// does not wait for its one-second delay.
			if (_pluginService.IsRefreshing)
			{
				_ = ShowLoadingScreenAsync();

			}
			else
			{
				InitializePlugins();
				RefreshAppStoreViews();
			}
		}

		/// <summary>
		/// Runs each time the plugin list is reloaded. It clears any loading message, including one
		/// set by ShowLoadingScreenAsync, then re-subscribes the plugins and rebuilds the installed
		/// and store views from the new lists.
		/// </summary>
		private void PluginService_PluginsListRefreshed(object sender, EventArgs e)
		{
			//validate to show error screens if needed
			_pluginService.ValidateLoadStatus();

			//Remove "Loading..." screen
			LoadingMessage = "";

			//refresh plugins list and views
			InitializePlugins();
			RefreshAppStoreViews();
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
				// Raises PropertyChanged only on a real change, so switching to the tab already
				// shown sends no notification.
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
				// IsLoading has no field of its own, so its change is announced together with
				// LoadingMessage.
				OnPropertyChanged(nameof(IsLoading));
			}
		}

		public bool IsLoading => !string.IsNullOrEmpty(LoadingMessage);

		public ICommand ApplyZoomValueCommand { get; }

		public ICommand SwitchViewCommand { get; }

		/// <summary>
		/// For plugins, handlers are detached only from those that PluginsFromAllEnabledLocations
		/// returns at disposal time.
		/// </summary>
		public void Dispose()
		{
			SettingsViewModel.Dispose();
			SettingsViewModel.UIScaleChanged -= UIScaleChanged;
			SettingsViewModel.ContentDisplayChanged -= ContentDisplayChanged;
			PrivateAppStoreTableViewModel.RepositoriesSelectionChanging -= ShowLoadingScreenAsync;
			PrivateAppStoreTableViewModel.Dispose();

			foreach (Plugin plugin in _pluginService.PluginsFromAllEnabledLocations)
			{
				plugin.PluginCommandManager.InstallationStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.InstallationFinished -= FinishPluginInstall;
				plugin.PluginCommandManager.DownloadingFinished -= FinishPluginDownload;
				plugin.PluginCommandManager.DownloadingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.UpdatingFinished -= FinishPluginUpdate;
				plugin.PluginCommandManager.UpdatingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.PluginDeletedRaised -= FinishPluginDeletion;
			}

			_pluginService.PluginsListRefreshed -= PluginService_PluginsListRefreshed;
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The repository table is created first because InitializeSettings hands it to the new
		/// SettingsViewModel.
		/// </summary>
		private void InitializeViews()
		{
			PrivateAppStoreTableViewModel = new PrivateAppStoreTableViewModel(_appStoreIntegration, _loggerFactory.CreateLogger<PrivateAppStoreTableViewModel>(), _manageFileDialog);
			PrivateAppStoreTableViewModel.RepositoriesSelectionChanging += ShowLoadingScreenAsync;
			InitializeSettings();
			RefreshAppStoreViews();
			InitializeResourceInfo();
		}

		/// <summary>
		/// Both views are rebuilt as new objects from the current plugin service lists, and their
		/// setters raise PropertyChanged so bindings pick up the replacements.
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
			// A null list from the service becomes an empty collection, so the installed view is
			// always built with a non-null sequence.
			IEnumerable<Plugin> installedPlugins = _pluginService.InstalledPlugins ?? new System.Collections.ObjectModel.ObservableCollection<Plugin>();
			InstalledViewModel = new InstalledViewModel(_appStoreIntegration, installedPlugins);
		}

		private void InitializeSettings()
		{
			SettingsViewModel = new SettingsViewModel(_directory, _appStoreIntegration);
			SettingsViewModel.PrivateAppStoreTableViewModel = PrivateAppStoreTableViewModel;

			//refresh subscription on UI scale change
			SettingsViewModel.UIScaleChanged -= UIScaleChanged;
			// Removing each handler before adding it keeps exactly one subscription per event on
			// the new instance.
			SettingsViewModel.ContentDisplayChanged -= ContentDisplayChanged;
			SettingsViewModel.RepositoriesSelectionChanging -= ShowLoadingScreenAsync;
			SettingsViewModel.UIScaleChanged += UIScaleChanged;
			SettingsViewModel.ContentDisplayChanged += ContentDisplayChanged;
			SettingsViewModel.RepositoriesSelectionChanging += ShowLoadingScreenAsync;
		}

		private void InitializePlugins()
		{
			//refresh subscription from previous watch list
			IEnumerable<Plugin> plugins = _pluginService.PluginsFromAllEnabledLocations ?? new System.Collections.ObjectModel.ObservableCollection<Plugin>();

			// Unsubscribing before subscribing means a plugin object seen in an earlier refresh
			// still gets each handler once, not once per refresh; a null list is treated as empty.
			// All three start events go to ShowLoadingScreen, which picks the message from the
			// plugin itself.
			foreach (Plugin plugin in plugins)
			{
				plugin.PluginCommandManager.InstallationStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.InstallationFinished -= FinishPluginInstall;
				plugin.PluginCommandManager.DownloadingFinished -= FinishPluginDownload;
				plugin.PluginCommandManager.DownloadingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.UpdatingFinished -= FinishPluginUpdate;
				plugin.PluginCommandManager.UpdatingStarted -= ShowLoadingScreen;
				plugin.PluginCommandManager.PluginDeletedRaised -= FinishPluginDeletion;

				plugin.PluginCommandManager.InstallationStarted += ShowLoadingScreen;
				plugin.PluginCommandManager.InstallationFinished += FinishPluginInstall;
				plugin.PluginCommandManager.DownloadingFinished += FinishPluginDownload;
				plugin.PluginCommandManager.DownloadingStarted += ShowLoadingScreen;
				plugin.PluginCommandManager.UpdatingFinished += FinishPluginUpdate;
				plugin.PluginCommandManager.UpdatingStarted += ShowLoadingScreen;
				plugin.PluginCommandManager.PluginDeletedRaised += FinishPluginDeletion;
			}
		}

		/// <summary>
		/// The store listings leave out plugins that have a manifest, are marked installed or are
		/// marked duplicate; a null list gives the store view an empty array.
		/// </summary>
		private void InitializeAppStores()
		{
			//initialize official plugin
			IEnumerable<Plugin> officialPlugins = _pluginService.OfficialPlugins?.Where(plugin =>
				plugin.PluginManifest == null && !plugin.HasBeenInstalled && !plugin.IsDuplicate) ?? Array.Empty<Plugin>();

			DaldavelAppStoreViewModel = new AppStoreViewModel(_appStoreIntegration, officialPlugins);

			//initialize private plugins
			IEnumerable<Plugin> privatePlugins = _pluginService.PrivatePlugins?.Where(plugin =>
				plugin.PluginManifest == null && !plugin.HasBeenInstalled && !plugin.IsDuplicate) ?? Array.Empty<Plugin>();

			PrivateAppStoreViewModel = new AppStoreViewModel(_appStoreIntegration, privatePlugins);
		}

		/// <summary>
		/// Both store views receive the same listing type chosen in settings, so they switch
		/// display together.
		/// </summary>
		private void ContentDisplayChanged(object sender, EventArgs e)
		{
			DaldavelAppStoreViewModel.ChangeContentDisplayTypeCommand.Execute(SettingsViewModel.SelectedListing);
			PrivateAppStoreViewModel.ChangeContentDisplayTypeCommand.Execute(SettingsViewModel.SelectedListing);
		}

		/// <summary>
		/// The parameter is parsed with the invariant culture, so "0.1" works under any system
		/// locale, and non-numeric input is ignored. Zero resets the scale to 1. Any other value is
		/// a step added to the settings scale: from 1.2, "-0.1" gives about 1.1.
		/// </summary>
		private void ApplyZoomValue(object parameter)
		{
			if (!float.TryParse(parameter.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out var value))
			{
				return;
			}

			if (value == 0)
			{
				SettingsViewModel.UIScale = 1;
				return;
			}

			SettingsViewModel.UIScale = SettingsViewModel.UIScale + value;
		}

		/// <summary>
		/// The enum's numeric value is used directly as the tab index, so ViewType values must
		/// match the tab order.
		/// </summary>
		private void SwitchView(ViewType viewType)
		{
			SelectedTabIndex = (int)viewType;
		}

		/// <summary>
		/// A plugin without a manifest shows the install message, a plugin with a manifest shows
		/// the update message, and anything that is not a plugin shows the download message.
		/// </summary>
		private void ShowLoadingScreen(object sender, PluginEventArgs e)
		{
			Plugin plugin = e.Plugin;

			LoadingMessage = plugin.IsPlugin
				? plugin.PluginManifest == null
					? StringResources.LoadingAction_Install
					: StringResources.LoadingAction_Update
				: StringResources.LoadingAction_Download;
		}

		/// <summary>
		/// Runs from the constructor and whenever settings or the repository table signal a
		/// repository selection change. It shows the generic message and starts a three-second
		/// timer that stops itself on its first Elapsed. If a message is still showing then, it is
		/// replaced with the longer-than-expected text; if the message was cleared, nothing
		/// changes. Elapsed runs on a thread-pool thread, so that assignment happens off the
		/// calling thread.
		/// </summary>
		private async Task ShowLoadingScreenAsync()
		{
			var timer = new Timer(3000);

			timer.Elapsed += (_, _) =>
			{
				timer.Stop();
				if (!string.IsNullOrWhiteSpace(LoadingMessage))
				{
					LoadingMessage = StringResources.AppStoreResponseTakesLongerThanExpected;
				}
			};

			timer.Start();

			LoadingMessage = StringResources.LoadingAction_Generic;

			// Wait to let TS update all properties (specially buttons)
			await Task.Delay(1000);
		}

		/// <summary>
		/// LoadingMessage is cleared before the null check, so the loading screen goes away even
		/// when no event data arrives.
		/// </summary>
		private void FinishPluginInstall(object sender, PluginEventArgs e)
		{
			LoadingMessage = string.Empty;

			if (e == null)
			{
				return;
			}

			Plugin plugin = e.Plugin;
			_appStoreTracker.TrackPluginInstall(plugin.Id, plugin.Name); //track the active user AppPackage.Install
			RefreshAppStoreViews();

			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin); //reload the plugin packages to reflect the change
			AskRestartMideLix(plugin.Name, StringResources.PluginAction_OperationComplete_Install);
		}

		/// <summary>
		/// Unlike install and update, a download does not rebuild the store views and ends with an
		/// offer to open the file location rather than a restart prompt.
		/// </summary>
		private void FinishPluginDownload(object sender, PluginEventArgs e)
		{
			LoadingMessage = string.Empty;

			if (e == null)
			{
				return;
			}

			Plugin plugin = e.Plugin;
			_appStoreTracker.TrackPluginInstall(plugin.Id, plugin.Name); //track the active user AppPackage.Install
			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin); //reload the plugin packages to reflect the change

			AskToOpenFileLocation(plugin);
		}

		private void OpenFileLocation(Plugin plugin)
		{
			//if is not plugin but not downloaded or is plugin but dosn't have path
			if ((!plugin.IsPlugin && !plugin.IsDownloaded) || (plugin.IsPlugin && string.IsNullOrEmpty(plugin.PluginManifest.PluginFilePath)))
			{
				return;
			}

			// Plugins open their manifest file path. Other items open the external apps download
			// folder, read from a fresh LoadSettings call rather than the _settings cached in the
			// constructor.
			string path = plugin.IsPlugin ? plugin.PluginManifest.PluginFilePath : _settingsService.LoadSettings().ExternalAppsDownloadFolder;

			//Open file location
			FileHelper.OpenFileLocation(path, _processStarter);
		}

		/// <summary>
		/// Follows the same sequence as FinishPluginInstall without the tracking call: clear
		/// loading, rebuild views, reload packages, offer a restart.
		/// </summary>
		private void FinishPluginUpdate(object sender, PluginEventArgs e)
		{
			LoadingMessage = string.Empty;

			if (e == null)
			{
				return;
			}

			Plugin plugin = e.Plugin;

			//update model and installed list
			RefreshAppStoreViews();

			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin); //reload the plugin packages to reflect the change
			AskRestartMideLix(plugin.Name, StringResources.PluginAction_OperationComplete_Update);
		}

		/// <summary>
		/// Rebuilds the views, reloads packages and offers a restart. InitializePlugins attaches no
		/// deletion-start handler, so a deletion sets no loading message here.
		/// </summary>
		public void FinishPluginDeletion(object sender, PluginEventArgs e)
		{
			Plugin plugin = e.Plugin;
			RefreshAppStoreViews();

			plugin.PluginCommandManager.PluginChangedCommand.Execute(plugin); //reload the plugin packages to reflect the change
			AskRestartMideLix(plugin.Name, StringResources.PluginAction_OperationComplete_Delete);
		}

		/// <summary>
		/// With repeatQuestion false the user is not asked, the action counts as confirmed, and the
		/// answer counts as remembered, as the user chose before.
		/// </summary>
		private (bool shouldPerformAction, bool repeatQuestion) ShouldPerformAction(string message, string title, bool repeatQuestion)
		{
			// When repeatQuestion is false this returns (true, true); callers store the negated
			// second value, so their flag stays false.
			if (!repeatQuestion)
			{
				return (true, !repeatQuestion);
			}

			(Buttons button, bool repeatQuestion) result = _messageService.AskRepeatedQuestion(message, title);

			// Only the Yes button confirms; the dialog's second value is passed back unchanged.
			return (result.button == Buttons.Yes, result.repeatQuestion);
		}

		/// <summary>
		/// Example: with _askToOpenFileLocation true, if the dialog returns Yes and true, the
		/// location opens and the flag becomes false, so every later download opens its location
		/// without asking.
		/// </summary>
		private void AskToOpenFileLocation(Plugin plugin)
		{
			string message = string.Format(StringResources.PluginAction_OperationComplete_OpenFileLocation, plugin.Name);

			(bool askToOpenFileLocation, bool repeatQuestion) = ShouldPerformAction(message, StringResources.PluginAction_OperationComplete_Title, _askToOpenFileLocation);
			_askToOpenFileLocation = !repeatQuestion;

			if (askToOpenFileLocation)
			{
				OpenFileLocation(plugin);
			}
		}

		/// <summary>
		/// Once _askToRestartDrarovex is false, no prompt is shown and no restart happens. The second
		/// value from AskRepeatedQuestion decides whether it turns false.
		/// </summary>
		private void AskRestartMideLix(string pluginName, string action)
		{
			if (!_askToRestartDrarovex)
			{
				return;
			}

			string message = string.Format(StringResources.PluginAction_OperationComplete_RestartMessage, pluginName, action);
			(bool shouldRestart, bool repeatQuestion) = ShouldPerformAction(message, StringResources.PluginAction_OperationComplete_Title, _askToRestartDrarovex);
			// Example: if the dialog returns No and false, there is no restart and the flag stays
			// true, so the next completion prompts again.
			_askToRestartDrarovex = !repeatQuestion;

			if (shouldRestart)
			{
				_studio.Restart();
			}
		}

		/// <summary>
		/// The new scale arrives as the sender, converted with ToString and parsed with the current
		/// culture, unlike the invariant parsing in ApplyZoomValue; a value that does not parse
		/// leaves the scale unchanged.
		/// </summary>
		private void UIScaleChanged(object sender, EventArgs e)
		{
			if (float.TryParse(sender.ToString(), out float uiScale))
			{
				UIScale = uiScale;
			}
		}

		public PrivateAppStoreTableViewModel PrivateAppStoreTableViewModel
		{
			get => _privateAppStoreTableViewModel;
			private set
			{
				_privateAppStoreTableViewModel = value;
				OnPropertyChanged(nameof(PrivateAppStoreTableViewModel));
			}
		}
		private SettingsViewModel _settingsViewModel;
		private InstalledViewModel _installedViewModel;
		private AppStoreViewModel _daldavelAppStoreViewModel;
		private AppStoreViewModel _privateAppStoreViewModel;
		private ResourceInfoViewModel _resourceInfoViewModel;
		private int _selectedTabIndex;
		private float _uiScale;
		private PrivateAppStoreTableViewModel _privateAppStoreTableViewModel;
	}
}
