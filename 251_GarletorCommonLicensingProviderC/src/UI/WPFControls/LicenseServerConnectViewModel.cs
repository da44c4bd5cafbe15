/*
 * Drives a license-server connection page: the user types or pastes a server name, activates, and
 * if the server offers several editions that the configuration also knows, picks one and connects.
 * ExecuteActivate checks that the server exists and saves it to the configuration. It then fetches
 * the server's features on a background task and runs the continuation on the captured
 * synchronization context, so it can change bound properties. Zero or one matching edition goes
 * straight to network activation; more than one fills LicenseEditions and switches to selection
 * mode, where ExecuteConnect finishes the job. Derived flags name the properties they read in
 * DependsUpon attributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;

namespace Garletor.Common.Licensing.Provider.Core.UI.WPFControls
{
	public class LicenseServerConnectViewModel : ViewModelBase
    {
		#region private members
		private readonly ILicenseManager _licenseManager;
		private readonly ILicensingProviderConfiguration _configuration;
		private readonly ILicenseManagerView _licenseManagerView;
		private readonly IMessageBox _messageBox;
		#endregion

		#region constructors
		internal LicenseServerConnectViewModel(ILicenseManager licenseManager,
			ILicensingProviderConfiguration configuration,
			ILicenseManagerView licenseManagerView,
			IMessageBox messageBox)
		{
			_licenseManager = licenseManager;
			_configuration = configuration;
			_licenseManagerView = licenseManagerView;
			_messageBox = messageBox;

			// Starts empty so bindings have a list before any fetch; ReadEditionsFromConfig later
			// replaces the whole instance.
			LicenseEditions = new ObservableCollection<LicenseEditionItem>();

			PasteCommand = new DelegateCommand(ExecutePaste);
			AlternativeActivationCommand = new DelegateCommand(ExecuteAlternativeActivation);
			HelpCommand = new DelegateCommand(ExecuteHelp);
			EscapeCommand = new DelegateCommand(ExecuteEscape);
			BackCommand = new DelegateCommand(ExecuteBack);
			ActivateCommand = new DelegateCommand(ExecuteActivate);
			ConnectCommand = new DelegateCommand(ExecuteConnect);
			EnterCommand = new DelegateCommand(ExecuteEnter);
			// The configurator shares this view model's configuration and message box, and the
			// command calls its ExecuteCommand.
			var cmd = new CommuterLicenseConfigurator(_configuration, _messageBox);
			ConfigureCommuterLicenseCommand = new DelegateCommand(cmd.ExecuteCommand);
		}
		#endregion

		#region public properties
		public string ServerName
		{
			get => Get(() => ServerName);
			set => Set(() => ServerName, value);
		}

		public bool IsActivating
		{
			get => Get(() => IsActivating);
			set => Set(() => IsActivating, value);
		}

		public bool IsConnecting
		{
			get => Get(() => IsConnecting);
			set => Set(() => IsConnecting, value);
		}

		public bool CanUpdateServerName
		{
			get => Get(() => CanUpdateServerName);
			set => Set(() => CanUpdateServerName, value);
		}

		public bool IsSelectingEdition
		{
			get => Get(() => IsSelectingEdition);
			set => Set(() => IsSelectingEdition, value);
		}

		public ObservableCollection<LicenseEditionItem> LicenseEditions
		{
			get => Get(() => LicenseEditions);
			set => Set(() => LicenseEditions, value);
		}

		public LicenseEditionItem SelectedEdition
		{
			get => Get(() => SelectedEdition);
			set => Set(() => SelectedEdition, value);
		}

		[DependsUpon("CanUpdateServerName")]
		[DependsUpon("IsSelectingEdition")]
		public bool IsServerNameReadOnly => !CanUpdateServerName || IsSelectingEdition;

		[DependsUpon("ServerName")]
		[DependsUpon("IsActivating")]
		public bool IsActivateEnabled => ServerName?.Length > 0 && !IsActivating;

		[DependsUpon("SelectedEdition")]
		[DependsUpon("IsConnecting")]
		public bool IsConnectEnabled
		{
			get
			{
				// With no selection the null-coalescing yields false, so Connect stays disabled.
				return !IsConnecting && (SelectedEdition?.IsEnabled ?? false);
			}
		}
		#endregion

		#region commands
		public ICommand PasteCommand { get; }

		public ICommand AlternativeActivationCommand { get; }
		
		public ICommand HelpCommand { get; }

		public ICommand EscapeCommand { get; }

		public ICommand BackCommand { get; }

		public ICommand ActivateCommand { get; }

		public ICommand ConnectCommand { get; }

		public ICommand EnterCommand { get; }

		public ICommand ConfigureCommuterLicenseCommand { get; }
		#endregion

		#region async task for fetching available editions
		/// <summary>
		/// Holds the latest fetch together with its continuation; each activation replaces it.
		/// </summary>
		internal Task FetchEditionsTask { get; private set; }
		#endregion

		#region public methods
		public void RefreshDisplay()
		{
			var licenseServer = _configuration.LicenseServer; // either remote or local

			// Each refresh returns the page to name entry, leaving selection mode.
			IsSelectingEdition = false;

			if (OSVersion.isTerminalServicesInstalled())
			{
				_messageBox.ShowInformation(StringResources.LicenseServerConfigControl_InvalidWithTerminalServices, null);
			}

			// The admin message appears only when the name may not be changed and none is
			// configured; otherwise the configured value, possibly empty, is loaded.
			if (!_configuration.CanUpdateLicenseServerName() && string.IsNullOrEmpty(licenseServer))
			{
				_messageBox.ShowInformation(StringResources.LicenseServerConfigControl_AdminMessage, null);
			}
			else
			{
				ServerName = licenseServer;
			}

			CanUpdateServerName = _configuration.CanUpdateLicenseServerName();
		}
		#endregion

		#region private methods/commands
		private void ExecuteHelp()
		{
			_licenseManager.ShowContextHelp(LicensingHelpIDs.LicenseServerConfiguration);
		}

		private void ExecutePaste()
		{
			ServerName = ClipboardAccess.GetClipboardText();
		}

		private void ExecuteAlternativeActivation()
		{
			_licenseManagerView.ShowAlternativeActivationOptionsPage();
		}

		private void ExecuteEscape()
		{
			// Leaving the page this way turns off license-server use before going back to the
			// status page.
			_configuration.UseLicenseServer = false;
			_licenseManagerView.ShowStatusPage();
		}

		private void ExecuteBack()
		{
			IsSelectingEdition = false;
		}

		private void ExecuteActivate()
		{
			_licenseManagerView.IsProcessInProgress = true;

			IsActivating = true;

			// Clears any earlier choice; it is set again only when exactly one edition matches, or
			// in ExecuteConnect.
			_configuration.CheckedOutEdition = null;

			var serverName = ServerName.Trim();
			// On failure the error is shown only if it has text, and both progress flags are reset
			// before returning.
			if (!_licenseManager.ServerExists(serverName, out var error))
			{
				if (!string.IsNullOrWhiteSpace(error))
				{
					_messageBox.ShowError(error, StringResources.LicenseServerActivationTitleBar);
				}
				_licenseManagerView.IsProcessInProgress = false;

				IsActivating = false;
				return;
			}

			//writing the license server here in case the user activates > once
			//because the completion routine will run ui operations on the calling thread
			//and we can only write to the app config from a process run as administrator
			_configuration.UseLicenseServer = true;
			_configuration.LicenseServer = serverName;

			//start an async task: compute the edition(s) available on the server
			FetchEditionsTask = Task.Factory.StartNew(FetchAvailableEditions)
				.ContinueWith(worker =>
				{
					// A fault in the fetch shows its inner exception and ends activation.
					if (worker.IsFaulted)
					{
						_messageBox.ShowException(StringResources.LicenseStatusControl_LicError, worker.Exception.InnerException);
						_licenseManagerView.IsProcessInProgress = false;

						IsActivating = false;
						return;
					}

					var availableEditions = worker.Result;
					// A null result ends activation without a message.
					if (availableEditions == null)
					{
						_licenseManagerView.IsProcessInProgress = false;
						IsActivating = false;
						return;
					}

					// The result is a lazy Intersect, so each Count() call enumerates it again.
					// For example, server features {A, B, C} with configured ids {A, B} give 2,
					// which leads to selection; {A} alone sets CheckedOutEdition to A; an empty
					// result activates with no edition set.
					if (availableEditions.Count() > 1)
					{
						ReadEditionsFromConfig();
						//show the edition selection control
						ComputeEditionAvailability(availableEditions);

						// Preselects the first enabled edition; if none is enabled this is null
						// and Connect stays disabled.
						SelectedEdition = LicenseEditions.FirstOrDefault(e => e.IsEnabled);

						IsSelectingEdition = true;
						_licenseManagerView.IsProcessInProgress = false;
					}
					else
					{
						if (availableEditions.Count() == 1)
						{
							_configuration.CheckedOutEdition = availableEditions.First();
						}
						_licenseManagerView.PerformNetworkActivation(serverName);
					}

					// Reached from both branches, so the Activate button comes back after either
					// path.
					IsActivating = false;
				}, CancellationToken.None, TaskContinuationOptions.None,
					TaskScheduler.FromCurrentSynchronizationContext());
		}

		private IEnumerable<string> FetchAvailableEditions()
		{
			var result = _licenseManager.GetFeaturesAvailableOnServer();

			// Intersect keeps the server's order and removes duplicates, so only features that the
			// configuration also lists as editions remain.
			var known = _configuration.AvailableEditions.Select(e => e.Id);

			return result.Intersect(known);
		}

		private void ExecuteConnect()
		{
			try
			{
				// Name holds the configuration Id set in ReadEditionsFromConfig, so this matches
				// the value that the single-edition path stores.
				_configuration.CheckedOutEdition = SelectedEdition.Name;
				IsConnecting = true;

				var serverName = ServerName.Trim();
				// The server is checked again before connecting; on failure the selection stays
				// and the finally block clears IsConnecting.
				if (!_licenseManager.ServerExists(serverName, out var error))
				{
					if (!string.IsNullOrWhiteSpace(error))
					{
						_messageBox.ShowError(error, StringResources.LicenseServerActivationTitleBar);
					}

					return;
				}

				_licenseManagerView.PerformNetworkActivation(serverName);
			}
			finally
			{
				IsConnecting = false;
			}
		}

		private void ExecuteEnter()
		{
			// Enter maps to Connect in selection mode and to Activate otherwise, each only when
			// its enabled flag is true.
			if (IsSelectingEdition)
			{
				if (IsConnectEnabled)
				{
					ConnectCommand.Execute(null);
				}
			}
			else if (IsActivateEnabled)
			{
				ActivateCommand.Execute(null);
			}
		}
		#endregion

		#region private helpers
		private void ComputeEditionAvailability(IEnumerable<string> availableEditions)
		{
			// This loop only ever sets false, so it relies on the items just rebuilt by
			// ReadEditionsFromConfig.
			for (var i = 0; i < LicenseEditions.Count; i++)
			{
				if (!availableEditions.Contains(LicenseEditions[i].Name))
				{
					LicenseEditions[i].IsEnabled = false;
				}
			}
		}

		private void ReadEditionsFromConfig()
		{
			// If the configuration is broken the list stays empty, so the availability pass does
			// nothing and SelectedEdition becomes null.
			LicenseEditions.Clear();

			var editions = _configuration.AvailableEditions;
			if (editions == null || editions.Count == 0)
			{
				ShowBrokenConfigMessage();
				return;
			}

			// Assigning a new collection goes through the property setter instead of adding items
			// one by one.
			LicenseEditions = new ObservableCollection<LicenseEditionItem>(editions.Select(l =>
				new LicenseEditionItem
				{
					Name = l.Id,
					Description = l.DisplayName
				}));
		}

		private void ShowBrokenConfigMessage()
		{
			// Called only when the configuration lists no editions.
			_messageBox.ShowInformation(StringResources.LicenseServerEditionsControl_BrokenConfigFile,
				StringResources.LicenseServerEditionsControl_CommuterConfigTitle);
		}
		#endregion
	}
}
