/*
 * Loads the location tree from the folder provider, keeps the node the user picked and publishes
 * LocationChangedEvent through the event aggregator when that choice changes. LoadLocationsAsync
 * and the SelectedLocation setter share _lastSelectedLocationId. While a reload runs, that field
 * holds the old choice's id, which lets the setter restore the node without announcing a change.
 * The picked node is validated against a required-permission map, and the new-customer command
 * opens the customers web page in a browser.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	public class LocationViewModel : ValidationViewModelBase
	{
		public FoldersModelResponse LocationsCache { get; private set; } = new FoldersModelResponse();

		/// <summary>
		/// Permission names passed to GetFolders on every load.
		/// </summary>
		public List<string> Permissions { get; private set; } = new List<string>();

		private readonly ILCDataProviders _languageCloudDataProvider;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger _logger;
		private readonly IProcessStarter _processStarter;
		/// <summary>
		/// Reentrancy flag: a refresh started while a load is still running returns at once.
		/// </summary>
		private bool _isLoadingLocations;
		private string _lastSelectedLocationId;
		private readonly Dictionary<string, string> _validatePermissions;

		public LocationViewModel(ILCDataProviders languageCloudDataProvider,
			IEntitlements entitlements,
			ILanguageCloudUriHelper languageCloudUriHelper,
			IEventAggregator eventAggregator,
			ILogger logger,
			IProcessStarter processStarter,
			List<string> permissions,
			Dictionary<string, string> validatePermissions = null)
		{
			_languageCloudDataProvider = languageCloudDataProvider;
			_languageCloudUriHelper = languageCloudUriHelper;
			_eventAggregator = eventAggregator;
			_logger = logger;
			_processStarter = processStarter;
			Permissions = permissions;
			_validatePermissions = validatePermissions;
			NewItemCustomersVisible = entitlements?.AllowCustomerManagement ?? false;
			NewCustomersItemDelegateCommand = new DelegateCommand(Execute_NewCustomersItemDelegateCommand);

			RefreshLocationsDelegateCommand = new DelegateCommand(async () => await LoadLocationsAsync());
		}

		public DelegateCommand RefreshLocationsDelegateCommand { get; }
		public DelegateCommand NewCustomersItemDelegateCommand { get; }

		public string NewCustomersItemText
		{
			get { return StringResources.GeneralPage_NewCustomerText; }
		}

		public string NewCustomerToolTipText
		{
			get { return StringResources.GeneralPage_NewCustomerToolTipText; }
		}

		[Required(ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "GeneralPage_LocationValidation")]
		[CustomValidation(typeof(LocationViewModel), "ValidateSelectedLocation")]
		public Location SelectedLocation
		{
			get { return Get(() => SelectedLocation); }
			set
			{
				// Clearing publishes an event carrying null before anything is stored, even when
				// nothing was selected.
				if(value == null)
				{ 
					_eventAggregator?.Publish(new LocationChangedEvent { SelectedLocation = value });
				}
				// IsSetAfterRefresh reads the old value here. During a reload the selection was
				// just cleared and the old id is saved, so restoring the node stores it without
				// calling LocationChanged.
				if (IsSetAfterRefresh())
				{
					Set(() => SelectedLocation, value);
				}
				else if (Set(() => SelectedLocation, value))
				{
					LocationChanged();
				}
			}
		}

		public ObservableCollection<Location> Locations
		{
			get => Get(() => Locations);
			set => Set(() => Locations, value);
		}

		public bool HasLocation => SelectedLocation != null;

		public bool NewItemCustomersVisible
		{
			get { return Get(() => NewItemCustomersVisible); }
			set { Set(() => NewItemCustomersVisible, value); }
		}

		public string DefaultAccessQuery
		{
			get
			{
				if (SelectedLocation == null)
				{
					return null;
				}
				// Id abc gives (folder in ('abc')) inside the filter, with the spaces escaped to
				// %20.
				string filter = $"$filter=(strategy eq 'bloodline') and (folder in ('{SelectedLocation.Id}'))";
				return Uri.EscapeUriString(filter);
			}
		}

		public bool ShowTimedLocationErrorMessage
		{
			get { return Get(() => ShowTimedLocationErrorMessage); }
			set { Set(() => ShowTimedLocationErrorMessage, value); }
		}

		public async Task LoadLocationsAsync()
		{
			if (_isLoadingLocations)
			{
				//Do nothing as already executing the LoadLocationAsync it doesn't need to execute again
				return;
			}
			try
			{
				_isLoadingLocations = true;

				// The id is taken before the selection is cleared, so the setter sees a null
				// selection with a saved id for the rest of the load.
				_lastSelectedLocationId = SelectedLocation?.Id;

				if (SelectedLocation != null)
				{
					// This runs while the old node is still selected, so IsSetAfterRefresh is
					// false and both the null event and LocationChanged fire.
					SelectedLocation = null;
				}

				var result = await _languageCloudDataProvider.FolderProvider.GetFolders(Permissions); // use data provider service to get list of locations
				Locations = result.Item1;

				// Only the first root and its descendants are searched; if the old id is gone, the
				// selection stays null.
				if (_lastSelectedLocationId != null &&
					Locations.FirstOrDefault()
					.GetNodeAndDescendants()
					.Any(location => location.Id.Equals(_lastSelectedLocationId))
					)
				{
					SelectedLocation = Locations.FirstOrDefault()
						.GetNodeAndDescendants()
						.FirstOrDefault(location => location.Id.Equals(_lastSelectedLocationId));
				}
				// If GetFolders throws, Locations and the cache keep their old values but the
				// selection stays cleared.
				LocationsCache = result.Item2;
			}
			catch (Exception ex)
			{
				// This only asks the view to show the error; nothing here resets it.
				ShowTimedLocationErrorMessage = true;
				_logger.LogError(ex, "Error loading locations");
			}
			finally
			{
				// Reset in finally so a failed load does not block later refreshes.
				// _lastSelectedLocationId is cleared so a later user choice raises LocationChanged.
				_lastSelectedLocationId = null;
				_isLoadingLocations = false;
			}
		}

		public static ValidationResult ValidateSelectedLocation(object id, ValidationContext context)
		{
			var instance = context.ObjectInstance as LocationViewModel;
			var loc = instance.SelectedLocation;

			//Validate according to permissions
			if (instance._validatePermissions == null)
			{
				return ValidationResult.Success;
			}

			foreach (var kvp in instance._validatePermissions)
			{
				var createPermission = kvp.Key;
				var message = kvp.Value;
				// The first missing permission in dictionary order wins; a null location passes
				// here and is left to Required.
				if (loc != null && !loc.Permissions.Any(p => p.Equals(createPermission)))
				{
					return new ValidationResult(message);
				}
			}

			return ValidationResult.Success;
		}

		private void Execute_NewCustomersItemDelegateCommand()
		{
			string localizedPageName;
			// No selection or no permission list reads as false and opens the customers list page
			// instead of customers/new.
			var validCreateRoles = SelectedLocation?.Permissions?.Contains(Constants.PermissionCreateCustomer);
			localizedPageName = validCreateRoles.GetValueOrDefault() ? "customers/new" : "customers";

			var uri = _languageCloudUriHelper.GetLocalizedWebpage(localizedPageName);
			_processStarter.StartBrowser(uri);
		}

		private void LocationChanged()
		{
			// Unlike the null event in the setter, this one also carries the view model itself as
			// CurrentInstance.
			_eventAggregator?.Publish(new LocationChangedEvent { SelectedLocation = SelectedLocation, CurrentInstance = this });
		}

		private bool IsSetAfterRefresh()
		{
			// True only during a reload, between clearing the selection and the finally block,
			// because only LoadLocationsAsync sets the saved id.
			return SelectedLocation == null && _lastSelectedLocationId != null;
		}
	}
}
