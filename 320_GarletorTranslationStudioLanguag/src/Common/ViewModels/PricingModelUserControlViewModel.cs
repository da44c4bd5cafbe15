using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// The pricing model picker: lists the cloud's pricing models for the project's languages, keeps the user's model
	/// across a reload and tells the page when a model is chosen. A model is required only where the account quotes
	/// its customers.
	/// </summary>
	public class PricingModelUserControlViewModel : ValidationViewModelBase
	{
		private readonly IPricingProvider _pricingProvider;
		private readonly ILogger _logger;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IEntitlements _entitlements;
		private readonly IProcessStarter _processStarter;
		private string _lastSelectedPricingModelId;

		public PricingModelUserControlViewModel(IPricingProvider pricingProvider, ILogger logger, IEventAggregator eventAggregator,
			ILanguageCloudUriHelper uriHelper, IEntitlements entitlements, IProcessStarter processStarter)
		{
			_pricingProvider = pricingProvider;
			_logger = logger;
			_eventAggregator = eventAggregator;
			_uriHelper = uriHelper;
			_entitlements = entitlements;
			_processStarter = processStarter;
			NewItemDelegateCommand = new DelegateCommand(() => _processStarter.StartBrowser(_uriHelper.GetLocalizedWebpage("resources/pricing/new")));
			ErrorsChanged += (sender, e) => PageStatusChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised when the selection or its errors change, so the page can tell whether it is valid.
		/// </summary>
		public event EventHandler PageStatusChanged;

		public DelegateCommand NewItemDelegateCommand { get; }

		public ObservableCollection<PricingModel> PricingModels
		{
			get => Get(() => PricingModels);
			private set => Set(() => PricingModels, value);
		}

		[CustomValidation(typeof(PricingModelUserControlViewModel), nameof(ValidateSelectedPricingModel))]
		public PricingModel SelectedPricingModel
		{
			get => Get(() => SelectedPricingModel);
			set
			{
				if (Set(() => SelectedPricingModel, value))
				{
					_eventAggregator.Publish(new PricingModelSelectedEvent());
					PageStatusChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public bool IsPricingModelUserControlEnabled
		{
			get => Get(() => IsPricingModelUserControlEnabled);
			set => Set(() => IsPricingModelUserControlEnabled, value);
		}

		/// <summary>
		/// The link to create a pricing model shows where the account manages pricing models and the location lets the
		/// user add one.
		/// </summary>
		public bool NewItemPricingModelVisible
		{
			get => Get(() => NewItemPricingModelVisible);
			private set => Set(() => NewItemPricingModelVisible, value);
		}

		public bool ShowTimedErrorMessage
		{
			get => Get(() => ShowTimedErrorMessage);
			set => Set(() => ShowTimedErrorMessage, value);
		}

		public static ValidationResult ValidateSelectedPricingModel(object value, ValidationContext context)
		{
			var viewModel = (PricingModelUserControlViewModel)context.ObjectInstance;
			if (value == null && viewModel._entitlements?.AllowCustomerQuoting == true)
			{
				return new ValidationResult(StringResources.PricingModel_LanguageMappingValidationText);
			}

			return ValidationResult.Success;
		}

		public void SetLastSelectedPricingModel(string pricingModelId)
		{
			_lastSelectedPricingModelId = pricingModelId;
		}

		public void SetPermissionToCreateNewPricingModel(bool hasPermission)
		{
			NewItemPricingModelVisible = hasPermission && _entitlements?.AllowPricingModelManagement == true;
		}

		public void SelectLastUsedPricingModel()
		{
			SelectedPricingModel = PricingModels?.FirstOrDefault(model => model.Id == _lastSelectedPricingModelId);
		}

		/// <summary>
		/// The location or the languages changed: the models listed no longer apply.
		/// </summary>
		public void InvalidateSelection()
		{
			if (SelectedPricingModel != null)
			{
				_lastSelectedPricingModelId = SelectedPricingModel.Id;
			}
			PricingModels = null;
			SelectedPricingModel = null;
		}

		/// <summary>
		/// Lists the pricing models for the languages (each with its folder's name) and selects the last used.
		/// </summary>
		public async Task LoadDataAsync(string accessQuery, string sourceLanguage, List<string> targetLanguages, FoldersModelResponse folders)
		{
			try
			{
				ShowTimedErrorMessage = false;
				PricingModels = await _pricingProvider.GetPricingModels(accessQuery, sourceLanguage, targetLanguages, folders);
				SelectLastUsedPricingModel();
			}
			catch (Exception ex)
			{
				ShowTimedErrorMessage = true;
				_logger.LogError(ex, "Error loading pricing models");
			}
		}
	}
}
