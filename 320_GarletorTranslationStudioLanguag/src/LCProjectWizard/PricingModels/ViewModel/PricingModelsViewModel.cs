/*
 * Backs the pricing step: it exposes the selected pricing model's per-language prices, additional
 * costs and fuzzy-band headers to the view. The wizard page calls SubscribeToChanges once,
 * LoadPricingModelsAsync on show, Validate and Save on Next, and Dispose at the end. Location and
 * language events wipe the selection and tables, template events restore the stored model, and
 * selection events rebuild the tables. Every one of these events except selection sets
 * ChangeEventHappened, which the page reads to decide whether a back navigation must reload.
 * Selection and data loading are delegated to the child PricingModelUserControlViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.ViewModel
{
	public class PricingModelsViewModel : ValidationViewModelBase, IDisposable
	{
		private readonly LanguageCloudProjectWizardData _projectWizardData;

		/// <summary>
		/// With one header column (the placeholder or the no-bands text), both widths are 100. With
		/// more columns, each item is 45 wide.
		/// </summary>
		private const int FuzzyMatchDefaultColumnWidth = 100;
		private const int FuzzyMatchItemColumnWidth = 45;
		

		private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// These subscription tokens exist only after SubscribeToChanges. The null-conditional
        /// disposal lets Dispose run even if the page was never shown.
        /// </summary>
        private IDisposable _locationChangedEvent;
        private IDisposable _projectTemplateChangedEvent;
        private IDisposable _languagesChangedEvent;
        private IDisposable _pricingModelSelectedEvent;

        public PricingModelsViewModel(LanguageCloudProjectWizardData projectWizardData, IEventAggregator eventAggregator, PricingModelUserControlViewModel pricingModelUserControlViewModel)
		{
			_projectWizardData = projectWizardData;
			// A single placeholder header gives widths of 100 and 100 through the setter.
			FuzzyMatchCategories = new List<string>{ StringResources.FuzzyMatchCategories };

			LanguagePrices = new ObservableCollection<LanguagePrice>();
			AdditionalCosts = new ObservableCollection<AdditionalCost>();

			_eventAggregator = eventAggregator;
            PricingModelUserControlViewModel = pricingModelUserControlViewModel;
        }

		public void SubscribeToChanges()
        {           
            _locationChangedEvent = _eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(OnLocationChanged);
            _projectTemplateChangedEvent = _eventAggregator.GetEvent<ProjectTemplateChangedEvent>().Subscribe(OnProjectTemplateChanged);
            _languagesChangedEvent = _eventAggregator.GetEvent<LanguagesChangedEvent>().Subscribe(OnLanguagesChanged);
            _pricingModelSelectedEvent = _eventAggregator.GetEvent<PricingModelSelectedEvent>().Subscribe(OnPricingModelSelectionChanged);
        }

        /// <summary>
        /// This flag is set by the event handlers and reset by the wizard page after a reload
        /// completes.
        /// </summary>
        public bool ChangeEventHappened { get; set; }

        public ObservableCollection<LanguagePrice> LanguagePrices
		{
			get => Get(() => LanguagePrices);
			private set => Set(() => LanguagePrices, value);
		}

		public ObservableCollection<AdditionalCost> AdditionalCosts
		{
			get => Get(() => AdditionalCosts);
			private set => Set(() => AdditionalCosts, value);
		}

		public List<string> FuzzyMatchCategories
		{
			get => Get(() => FuzzyMatchCategories);
			private set
			{
				Set(() => FuzzyMatchCategories, value);
				// Both widths are recomputed on every assignment. For example, 3 categories give
				// items 45 wide and a total of 3 * 50 = 150.
				FuzzyMatchItemWidth = CalculateFuzzyMatchItemWidth(FuzzyMatchCategories.Count);
				FuzzyMatchCategoriesWidth = CalculateFuzzyMatchWidth(FuzzyMatchCategories.Count);
			}
		}
		
		public int FuzzyMatchItemWidth
        {
            get => Get(() => FuzzyMatchItemWidth);
            private set => Set(() => FuzzyMatchItemWidth, value);
        }

        public int FuzzyMatchCategoriesWidth
        {
            get => Get(() => FuzzyMatchCategoriesWidth);
            private set => Set(() => FuzzyMatchCategoriesWidth, value);
        }

		public PricingModelUserControlViewModel PricingModelUserControlViewModel { get; }

        public void Dispose()
        {
            _locationChangedEvent?.Dispose();
            _projectTemplateChangedEvent?.Dispose();
            _languagesChangedEvent?.Dispose();
            _pricingModelSelectedEvent?.Dispose();
        }

        public override bool Validate()
        {
            // Since && binds tighter than ||, an account without customer quoting always passes.
            // Otherwise both this view model's and the child's validation must succeed.
            return !_projectWizardData.Entitlements.AllowCustomerQuoting || base.Validate() && PricingModelUserControlViewModel.Validate();
		}

		public async Task LoadPricingModelsAsync()
        {
	        // The stored model id is handed to the child before its data loads.
	        PricingModelUserControlViewModel.SetLastSelectedPricingModel(_projectWizardData?.PricingModelId);

	        var targetLanguageCodes = _projectWizardData.TargetLanguages.Select(language => language.IsoAbbreviation).ToList();
			// Target codes come from the wizard's target languages in their current order.
			await PricingModelUserControlViewModel.LoadDataAsync(_projectWizardData.ResourcesQueryStrategy, _projectWizardData.SourceLanguage.IsoAbbreviation, targetLanguageCodes, _projectWizardData.Folders);
			PricingModelUserControlViewModel.IsPricingModelUserControlEnabled = true;
			
			// A location without a permissions list is treated as having no create permission.
			var hasPermissionToCreate = _projectWizardData.Location.Permissions?.Contains(Constants.PermissionCreatePricingModel) ?? false;
            PricingModelUserControlViewModel.SetPermissionToCreateNewPricingModel(hasPermissionToCreate);
        }
        
        private int CalculateFuzzyMatchItemWidth(int elements)
        {
	        if (elements > 1)
	        {
		        return FuzzyMatchItemColumnWidth;
	        }
	        return FuzzyMatchDefaultColumnWidth;
        }
        
        /// <summary>
        /// For example, 4 categories give a total of 200; 0 or 1 gives 100.
        /// </summary>
        private int CalculateFuzzyMatchWidth(int elements)
        {
	        if (elements > 1)
	        {
		        return elements * 50;
	        }
	        return FuzzyMatchDefaultColumnWidth;
        }
        
        /// <summary>
        /// With no stored model id the selection is cleared. Otherwise the stored model is
        /// reselected, so the template's model takes effect.
        /// </summary>
        private void OnProjectTemplateChanged(ProjectTemplateChangedEvent a)
        {
            if (_projectWizardData.PricingModelId == null)
            {
                PricingModelUserControlViewModel.SelectedPricingModel = null;
            }
            else
            {
                PricingModelUserControlViewModel.SetLastSelectedPricingModel(_projectWizardData?.PricingModelId);
                PricingModelUserControlViewModel.SelectLastUsedPricingModel();
            }
            ChangeEventHappened = true;
        }
        
        private void OnLocationChanged(LocationChangedEvent a)
        {
            InvalidateSelection();
        }

        private void OnLanguagesChanged(LanguagesChangedEvent a)
        {
            InvalidateSelection();
        }

        private void OnPricingModelSelectionChanged(PricingModelSelectedEvent a)
        {
            LoadLanguagePrices();
            LoadAdditionalCosts();
        }

        /// <summary>
        /// The selection and both tables are cleared, and the page is marked for a reload on the
        /// next show, even on back navigation.
        /// </summary>
        private void InvalidateSelection()
        {
            PricingModelUserControlViewModel.InvalidateSelection();
            LanguagePrices.Clear();
            AdditionalCosts.Clear();
            ChangeEventHappened = true;
        }
        
		/// <summary>
		/// This builds one row per language direction of the selected model. With no selection the
		/// tables end up empty, and the headers keep their previous value.
		/// </summary>
		private void LoadLanguagePrices()
		{
			LanguagePrices.Clear();

			if (PricingModelUserControlViewModel.SelectedPricingModel != null)
			{
				PricingModelUserControlViewModel.SelectedPricingModel.LanguageDirectionPricing.ToList()
					.ForEach(ldp =>
					{
						LanguagePrices.Add(new LanguagePrice
						{
							ContextMatch = ldp.ContextMatch,
							ExactMatch = ldp.ExactMatch,
							New = ldp.New,
							PerfectMatch = ldp.PerfectMatch,
							MachineTranslation = ldp.MachineTranslation,
							Repetition = ldp.Repetition,
							SourceLanguage = new Platform.UI.FlagsControls.LanguageWrapper(new Core.Globalization.Language(ldp.SourceLanguage)),
							TargetLanguage = new Platform.UI.FlagsControls.LanguageWrapper(new Core.Globalization.Language(ldp.TargetLanguage)),
							PricingUnit = ldp.PricingUnit,
							FuzzyMatchValues = CalculateFuzzyMatchValues(PricingModelUserControlViewModel.SelectedPricingModel, ldp)
						});
					});

				if (PricingModelUserControlViewModel.SelectedPricingModel.FuzzyMatchCategories.Count != 0)
				{
					// Headers are sorted by descending minimum so they match the column order of
					// each row's values. For example, bands 85-94 and 95-99 become "95-99%",
					// "85-94%".
					FuzzyMatchCategories = PricingModelUserControlViewModel.SelectedPricingModel.FuzzyMatchCategories
                        .OrderByDescending(o => o.MinimumMatchValue).Select(fm => $"{fm.MinimumMatchValue}-{fm.MaximumMatchValue}%").ToList();
				}
				else
				{
					FuzzyMatchCategories = new List<string>
					{
						StringResources.PricingModel_NoCostsBandsText
					};
				}
			}
		}

		/// <summary>
		/// A direction's fuzzy price is matched to a category by MinimumMatchValue alone. The first
		/// match wins, and "0" fills bands without a price.
		/// </summary>
		private List<string> CalculateFuzzyMatchValues(PricingModel pricingModel, LanguageDirectionPricing languageDirectionPricing)
		{
			var fuzzyVales = new List<string>();

			foreach (var category in pricingModel.FuzzyMatchCategories.OrderByDescending(o => o.MinimumMatchValue))
			{
				var currentFuzzyPrice = languageDirectionPricing.FuzzyMatches.FirstOrDefault(x => x.Category.MinimumMatchValue == category.MinimumMatchValue);
				fuzzyVales.Add(currentFuzzyPrice != null ? currentFuzzyPrice.Price.ToString() : "0");
			}

			return fuzzyVales;
		}

		private void LoadAdditionalCosts()
		{
			AdditionalCosts.Clear();

			if (PricingModelUserControlViewModel.SelectedPricingModel != null)
			{
				PricingModelUserControlViewModel.SelectedPricingModel.AdditionalCosts
					.ToList()
					.ForEach(additionalCost => { AdditionalCosts.Add(additionalCost); });
			}
		}

		internal void Save()
		{
			// Without a selection, whatever id and name the wizard data already held are kept.
			if (PricingModelUserControlViewModel.SelectedPricingModel != null)
			{
				_projectWizardData.PricingModelId = PricingModelUserControlViewModel.SelectedPricingModel.Id;
				_projectWizardData.PricingModelName = PricingModelUserControlViewModel.SelectedPricingModel.Name;
			}
		}
	}
}
