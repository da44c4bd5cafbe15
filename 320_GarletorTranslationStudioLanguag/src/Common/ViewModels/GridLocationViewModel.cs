/*
 * Holds a location tree handed in at construction and the node the user picked from it. It checks
 * that node against a map of required permissions and opens the customers web page in a browser.
 * SaveOldSelection records the picked node's id, and RestoreOldSelection later looks that id up in
 * whatever tree Locations then holds. The same entitlement check sets NewItemCustomersVisible in
 * the constructor, on a location change and after a restore.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	public class GridLocationViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// The constructor overwrites this with the tuple's second item, so it ends up null when no
		/// tuple is passed.
		/// </summary>
		public FoldersModelResponse LocationsCache { get; set; } = new FoldersModelResponse();

		private readonly IEntitlements _entitlements;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IProcessStarter _processStarter;
		/// <summary>
		/// Only SaveOldSelection writes this and nothing here clears it, so once saved it stays
		/// visible to IsSetAfterRefresh.
		/// </summary>
		private string _lastSelectedLocationId;
		/// <summary>
		/// Maps each permission a picked location must carry to the message shown when it lacks it;
		/// null turns the permission check off.
		/// </summary>
		private readonly Dictionary<string, string> _validatePermissions;

		public GridLocationViewModel(IEntitlements entitlements, ILanguageCloudUriHelper uriHelper, IProcessStarter processStarter,
			Tuple<ObservableCollection<Location>, FoldersModelResponse> locations, Dictionary<string, string> validatePermissions = null)
		{
			_entitlements = entitlements;
			_uriHelper = uriHelper;
			_processStarter = processStarter;
			_validatePermissions = validatePermissions;
			NewCustomersItemDelegateCommand = new DelegateCommand(Execute_NewCustomersItemDelegateCommand);

			Locations = locations?.Item1;
			LocationsCache = locations?.Item2;
			NewItemCustomersVisible = _entitlements?.AllowCustomerManagement ?? false;
		}

		public DelegateCommand NewCustomersItemDelegateCommand { get; }

		public ObservableCollection<Location> Locations
		{
			get => Get(() => Locations);
			set => Set(() => Locations, value);
		}

		public string NewCustomersItemText
		{
			get { return StringResources.GeneralPage_NewCustomerText; }
		}

		public string NewCustomerToolTipText
		{
			get { return StringResources.GeneralPage_NewCustomerToolTipText; }
		}

		[Required(ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "GeneralPage_LocationValidation")]
		[CustomValidation(typeof(GridLocationViewModel), "ValidateSelectedLocation")]
		public Location SelectedLocation
		{
			get { return Get(() => SelectedLocation); }
			set
			{
				var hasChanged = false;
				// Once something is selected, only a non-null value with a different Id is stored,
				// so null never clears an existing selection; with nothing selected, any value,
				// null included, goes to Set.
				if (SelectedLocation == null || ((value != null) && SelectedLocation.Id != value.Id))
				{
					hasChanged = Set(() => SelectedLocation, value);
				}
				// IsSetAfterRefresh runs after Set, so it reads the new value; LocationChanged and
				// the extra notification follow only a reported change.
				if (!IsSetAfterRefresh() && hasChanged)
				{
					LocationChanged();
					RaisePropertyChanged(nameof(SelectedLocation));
				}
			}
		}

		[DependsUpon("SelectedLocation")]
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

				// Example: a selected Id of abc gives $filter=(strategy eq 'bloodline') and
				// (folder in ('abc')), and escaping turns its spaces into %20.
				var filter = $"$filter=(strategy eq 'bloodline') and (folder in ('{SelectedLocation.Id}'))";
				return Uri.EscapeUriString(filter);
			}
		}

		public bool ShowTimedLocationErrorMessage
		{
			get { return Get(() => ShowTimedLocationErrorMessage); }
			set { Set(() => ShowTimedLocationErrorMessage, value); }
		}

		public void SaveOldSelection()
		{
			_lastSelectedLocationId = SelectedLocation?.Id;
		}

		public void RestoreOldSelection()
		{
			// Only the first root in Locations and its descendants are searched, and nothing
			// changes when no id was saved or the id is gone from the current tree.
			if (
				_lastSelectedLocationId != null &&  Locations.FirstOrDefault()
					.GetNodeAndDescendants()
					.Any(location => location.Id.Equals(_lastSelectedLocationId)))
			{
					SelectedLocation = Locations.FirstOrDefault()
						.GetNodeAndDescendants()
						.FirstOrDefault(location => location.Id.Equals(_lastSelectedLocationId));
				NewItemCustomersVisible = _entitlements?.AllowCustomerManagement ?? false;
			}
		}

		public static ValidationResult ValidateSelectedLocation(object id, ValidationContext context)
		{
			var instance = context.ObjectInstance as GridLocationViewModel;
			var loc = instance.SelectedLocation;

			//Validate according to permissions
			if (instance._validatePermissions == null)
			{
				return ValidationResult.Success;
			}

			// Pairs are checked in the dictionary's order, and the first permission missing from
			// the location's list returns its message; a null location passes here, leaving that
			// case to the Required attribute.
			foreach (var kvp in instance._validatePermissions)
			{
				var createPermission = kvp.Key;
				var message = kvp.Value;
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
			// A null selection or permission list gives a null bool, which GetValueOrDefault reads
			// as false, so the plain customers page opens.
			var validCreateRoles = SelectedLocation?.Permissions?.Contains(Constants.PermissionCreateCustomer);
			localizedPageName = validCreateRoles.GetValueOrDefault() ? "customers/new" : "customers";

			var uri = _uriHelper.GetLocalizedWebpage(localizedPageName);
			_processStarter.StartBrowser(uri);
		}
		private void LocationChanged()
		{
			NewItemCustomersVisible = _entitlements?.AllowCustomerManagement ?? false;
		}

		private bool IsSetAfterRefresh()
		{
			return SelectedLocation == null && _lastSelectedLocationId != null;
		}
	}
}
