/*
 * Drives the pricing-model page of a project wizard. It fetches pricing models for the wizard's
 * source language, target languages and folders through an async task watcher, lets the user pick
 * one, and fills the language-price and additional-cost tables from that pick. The watcher's
 * PropertyChanged handler is the hub: when a fetch finishes it stores the list, runs validation,
 * reselects the remembered model id and raises PageStatusChanged. Location and language events
 * clear the list and the selection, while template events reselect by id. The chosen id is written
 * to the shared wizard data whenever a model is selected, and again with its name on Save.
 */
namespace Garletor.TranslationStudio.ProjectManagement.LCProjectWizard.PricingModels.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Linq;

    using Garletor.ApiClientSdk.Pricing.Models;
    using Garletor.BestMatchService.Common.Domain;
    using Garletor.BestMatchServiceStudioIntegration.Common;
    using Garletor.Core.Globalization;
    using Garletor.Desktop.Logger;
    using Garletor.Desktop.Platform.MVVM;
    using Garletor.Desktop.Platform.Services;
    using Garletor.TranslationStudio.LanguageCloud;
    using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
    using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;
    using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
    using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.Model;

    using Language = Garletor.BestMatchService.Common.Domain.Language;

    /// <summary>
    /// Pricing model view model.
    /// </summary>
    public class PricingModelsViewModel : ValidationViewModelBase, IDisposable
    {
        private readonly LanguageCloudProjectWizardData _projectWizardData;
        private readonly IMessageService _messageService;
        private readonly IPricingProvider _pricingProvider;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;

        /// <summary>
        /// Id to reselect when the next fetch completes. It survives invalidation, so a remembered
        /// model comes back if the new languages or location still offer it.
        /// </summary>
        private string _lastSelectedPricingModelId;
        private readonly ILog _logger;

        /// <summary>
        /// Fuzzy-match column widths: 100 while only one header is shown (the placeholder or a
        /// single category), and 45 per item once there are several.
        /// </summary>
        private const int FuzzyMatchDefaultColumnWidth = 100;
        private const int FuzzyMatchItemColumnWidth = 45;

        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Set once SubscribeToChanges has run. Until then, changing SelectedPricingModel does not
        /// raise PageStatusChanged.
        /// </summary>
        private bool _subscribedToEvents;
        private IDisposable _locationChangedEvent;
        private IDisposable _projectTemplateChangedEvent;
        private IDisposable _languagesChangedEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="PricingModelsViewModel"/> class.
        /// </summary>
        /// <param name="projectWizardData">The SL CAT project wizard data.</param>
        /// <param name="messageService">The message service.</param>
        /// <param name="pricingProvider">The pricing model provider.</param>
        /// <param name="logger">The GARLETOR trace logger.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="languageCloudUriHelper">The Language Cloud URI helper.</param>
        public PricingModelsViewModel(
            LanguageCloudProjectWizardData projectWizardData,
            IMessageService messageService,
            IPricingProvider pricingProvider,
            ILog logger,
            IEventAggregator eventAggregator,
            ILanguageCloudUriHelper languageCloudUriHelper
            )
        {
            _projectWizardData = projectWizardData;
            _pricingProvider = pricingProvider;
            _messageService = messageService;
            // Starts with a single placeholder header, so the setter sizes both fuzzy-match widths
            // to 100 until a model with categories is selected.
            FuzzyMatchCategories = new List<string> { StringResources.FuzzyMatchCategories };

            LanguagePrices = new ObservableCollection<LanguagePrice>();
            AdditionalCosts = new ObservableCollection<AdditionalCost>();

            RefreshPricingModelsDelegateCommand = new DelegateCommand(Execute_RefreshPricingModelsDelegateCommand);
            NewItemDelegateCommand = new DelegateCommand(Execute_NewItemDelegateCommand);

            _logger = logger;
            _eventAggregator = eventAggregator;

            ShowLanguageValidationText = false;
            _languageCloudUriHelper = languageCloudUriHelper;
            // Stays true until the watcher handler reports that a fetch is no longer running.
            HasFetchNotCompleted = true;
        }

        internal void InitData()
        {
            // Seeds the id that SelectPricingModel looks for once models are loaded.
            _lastSelectedPricingModelId = _projectWizardData.PricingModelId;
        }

        public void SubscribeToChanges()
        {
            // The returned tokens are kept so that Dispose can end each subscription.
            _locationChangedEvent = _eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(OnLocationChanged);
            _projectTemplateChangedEvent = _eventAggregator.GetEvent<ProjectTemplateChangedEvent>().Subscribe(OnProjectTemplateChanged);
            _languagesChangedEvent = _eventAggregator.GetEvent<LanguagesChangedEvent>().Subscribe(OnLanguagesChanged);

            // From now on, changes to the selection notify the page host through
            // PageStatusChanged.
            _subscribedToEvents = true;
        }

        /// <summary>
        /// Gets or sets the pricing models.
        /// </summary>
        /// <value>The pricing models.</value>
        [CustomValidation(typeof(PricingModelsViewModel), "ValidatePricingModelLanguageMapping")]
        public AsyncTaskWatcher<ObservableCollection<PricingModelResponse>> PricingModelsAsyncTaskWatcher { get; private set; }

        public DelegateCommand RefreshPricingModelsDelegateCommand { get; }

        public DelegateCommand NewItemDelegateCommand { get; }

        public string NewItemText => StringResources.PricingModel_NewItemText;

        public string NewItemToolTipText => StringResources.PricingModel_NewItemToolTipText;

        /// <summary>
        /// The new-pricing-model link needs both the account entitlement and the create permission
        /// on the current location.
        /// </summary>
        public bool NewItemPricingModelVisible => _projectWizardData.Entitlements.AllowPricingModelManagement
                                                  && _projectWizardData.Location.Permissions
                                                         .Contains(Constants.PermissionCreatePricingModel);

        /// <summary>
        /// Gets the generic error message for failed data load.
        /// </summary>
        /// <value>The error message.</value>
        public string GenericErrorMessage => StringResources.GeneralPage_DataLoadError;

        public bool ChangeEventHappened { get; set; }

        public bool PricingModelRequiredIsVisible => _projectWizardData.Entitlements.AllowCustomerQuoting;

        public bool ShowTimedErrorMessage
        {
            get => Get(() => ShowTimedErrorMessage);
            set => Set(() => ShowTimedErrorMessage, value);
        }

        public string LanguageValidationText => StringResources.PricingModel_LanguageMappingValidationText;

        public bool ShowLanguageValidationText
        {
            get => Get(() => ShowLanguageValidationText);
            set => Set(() => ShowLanguageValidationText, value);
        }

        public event EventHandler PageStatusChanged;

        /// <summary>
        /// Gets or sets the list of language prices for the selected pricing model.
        /// </summary>
        /// <value>The list of language prices.</value>
        public ObservableCollection<LanguagePrice> LanguagePrices
        {
            get => Get(() => LanguagePrices);
            private set => Set(() => LanguagePrices, value);
        }

        /// <summary>
        /// Gets or sets the list of additional costs for the selected pricing model.
        /// </summary>
        /// <value>The list of additional costs.</value>
        public ObservableCollection<AdditionalCost> AdditionalCosts
        {
            get => Get(() => AdditionalCosts);
            private set => Set(() => AdditionalCosts, value);
        }

        public ObservableCollection<PricingModelResponse> PricingModels
        {
            get => Get(() => PricingModels);
            set => Set(() => PricingModels, value);
        }

        public bool HasFetchNotCompleted
        {
            get => Get(() => HasFetchNotCompleted);
            set => Set(() => HasFetchNotCompleted, value);
        }

        public List<string> FuzzyMatchCategories
        {
            get => Get(() => FuzzyMatchCategories);
            private set
            {
                Set(() => FuzzyMatchCategories, value);
                // Setting the list recomputes both widths from its count. For example, three
                // categories give items of 45 and a total of 150.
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

        /// <summary>
        /// Gets or sets the selected pricing model.
        /// </summary>
        /// <value>The selected pricing model.</value>
        [Required(ErrorMessageResourceName = "PricingModel_ValidationText", ErrorMessageResourceType = typeof(StringResources))]
        public PricingModelResponse SelectedPricingModel
        {
            get => Get(() => SelectedPricingModel);
            set
            {
                // Compares by Id. Assigning another instance with the same Id, or null when
                // nothing is selected, changes nothing and loads nothing.
                if (value?.Id == SelectedPricingModel?.Id)
                {
                    return;
                }
                Set(() => SelectedPricingModel, value);

                // Only a non-null model is written to the wizard data and loaded. Clearing the
                // selection keeps the previous PricingModelId in the wizard data and leaves the
                // tables as they are.
                if (value != null)
                {
                    _projectWizardData.PricingModelId = SelectedPricingModel.Id;
                    LoadLanguagePrices();
                    LoadAdditionalCosts();
                }
                if (_subscribedToEvents)
                {
                    PageStatusChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void Dispose()
        {
            // Detaches from the watcher and ends the three event subscriptions. Each step is
            // null-checked because LoadPricingModels or SubscribeToChanges may never have run.
            if (PricingModelsAsyncTaskWatcher != null) PricingModelsAsyncTaskWatcher.PropertyChanged -= PricingModelsAsyncTaskWatcher_PropertyChanged;

            _locationChangedEvent?.Dispose();
            _projectTemplateChangedEvent?.Dispose();
            _languagesChangedEvent?.Dispose();
        }

        /// <summary>
        /// Validates that pricing models are available for the selected languages once loading has completed.
        /// </summary>
        /// <param name="value">Pricing models task watcher.</param>
        /// <param name="context">Validation context.</param>
        /// <returns>The validation result.</returns>
        public static ValidationResult ValidatePricingModelLanguageMapping(object value, ValidationContext context)
        {
            // Called through the CustomValidation attribute on PricingModelsAsyncTaskWatcher, so
            // context.ObjectInstance is this view model.
            var viewModel = context.ObjectInstance as PricingModelsViewModel;

            var pricingModelsAsyncTaskWatcher = viewModel.PricingModelsAsyncTaskWatcher;
            // Fails only when a fetch has succeeded with an empty list; a running or faulted fetch
            // passes. The message is empty because the visible text comes from the
            // LanguageValidationText banner, which is toggled here as a side effect.
            if (pricingModelsAsyncTaskWatcher.IsSuccessfullyCompleted &&
                !pricingModelsAsyncTaskWatcher.Result.Any())
            {
                viewModel.ShowLanguageValidationText = true;
                return new ValidationResult(string.Empty);
            }

            viewModel.ShowLanguageValidationText = false;
            return ValidationResult.Success;
        }

        public override bool Validate()
        {
            // Without customer quoting no pricing model is needed. The Required rule on
            // SelectedPricingModel is skipped and the page always counts as valid.
            if (!_projectWizardData.Entitlements.AllowCustomerQuoting)
            {
                return true;
            }
            return base.Validate();
        }

        public void LoadPricingModels()
        {
            // The first call creates the watcher and hooks its handler exactly once. Later calls
            // reuse the same watcher.
            if (PricingModelsAsyncTaskWatcher == null)
            {
                // An id already stored in the wizard data takes precedence over the one remembered
                // so far.
                if(_projectWizardData.PricingModelId != null)
                {
                    _lastSelectedPricingModelId = _projectWizardData.PricingModelId;
                }
                PricingModelsAsyncTaskWatcher = new AsyncTaskWatcher<ObservableCollection<PricingModelResponse>>(
                    _pricingProvider.GetPricingModels(
                        _projectWizardData.ResourcesQueryStrategy,
                        _projectWizardData.SourceLanguage.IsoAbbreviation, 
                        _projectWizardData.TargetLanguages.Select(language => language.IsoAbbreviation).ToList(),
                        _projectWizardData.Folders));
                PricingModelsAsyncTaskWatcher.PropertyChanged += PricingModelsAsyncTaskWatcher_PropertyChanged;
            }
            else if (PricingModelsAsyncTaskWatcher.IsCompleted)
            {
                // Restarts the fetch only after the previous one has finished. A call made while a
                // fetch is still running starts nothing new and only re-raises the property change
                // below.
                PricingModelsAsyncTaskWatcher.StartTask(_pricingProvider.GetPricingModels(
                    _projectWizardData.ResourcesQueryStrategy,
                    _projectWizardData.SourceLanguage.IsoAbbreviation,
                    _projectWizardData.TargetLanguages.Select(language => language.IsoAbbreviation).ToList(),
                    _projectWizardData.Folders));
            }
            // Raised in every case, so bindings and the attribute-driven validation see the
            // current watcher.
            RaisePropertyChanged("PricingModelsAsyncTaskWatcher");
        }

        /// <summary>
        /// True while no watcher exists, while its result is null, or when the result is empty.
        /// </summary>
        public bool IsPricingModelUnavailable => !PricingModelsAsyncTaskWatcher?.Result?.Any() ?? true;

        private int CalculateFuzzyMatchItemWidth(int elements)
        {
            return elements > 1 ? FuzzyMatchItemColumnWidth : FuzzyMatchDefaultColumnWidth;
        }

        private int CalculateFuzzyMatchWidth(int elements)
        {
            // With several categories the total width is 50 per category; for example, 4
            // categories give 200. Zero or one category falls back to 100.
            return elements > 1 ? elements * 50 : FuzzyMatchDefaultColumnWidth;
        }

        private void Execute_NewItemDelegateCommand()
        {
            // Opens the account-scoped pricing-model creation page with the shell's default
            // handler for the address.
            Process.Start(_languageCloudUriHelper.GetLanguageCloudWithAccountUrl("resources/pricing/new"));
        }

        private void OnProjectTemplateChanged(ProjectTemplateChangedEvent changeEvent)
        {
            // A template without a pricing model clears the selection.
            if (_projectWizardData.PricingModelId is null)
            {
                SelectedPricingModel = null;
                return;
            }

            // Otherwise the template's model is remembered and picked from the loaded list. If the
            // list has been cleared, the next completed fetch picks it instead.
            _lastSelectedPricingModelId = _projectWizardData.PricingModelId;
            SelectPricingModel();
        }

        private void OnLocationChanged(LocationChangedEvent changeEvent)
        {
            InvalidateSelection();
        }

        private void OnLanguagesChanged(LanguagesChangedEvent changeEvent)
        {
            InvalidateSelection();
        }

        private void InvalidateSelection()
        {
            // Pricing models are fetched per languages and location, so the old list and selection
            // no longer apply. The remembered id is kept so the next fetch can restore it, and
            // ChangeEventHappened records that a change occurred.
            HasFetchNotCompleted = true;
            PricingModels = null;
            SelectedPricingModel = null;
            LanguagePrices.Clear();
            AdditionalCosts.Clear();
            ChangeEventHappened = true;
        }

        /// <summary>
        /// Executes the refresh pricing models command.
        /// </summary>
        private void Execute_RefreshPricingModelsDelegateCommand()
        {
            // Remembers the current choice so the refreshed list restores it. With nothing
            // selected, nothing is restored, unless the wizard data already holds an id when the
            // watcher is first created.
            if (SelectedPricingModel != null)
            {
                _lastSelectedPricingModelId = SelectedPricingModel.Id;
            }
            else
            {
                _lastSelectedPricingModelId = null;
            }
            LoadPricingModels();
        }

        /// <summary>
        /// Loads the language prices for the current pricing model.
        /// </summary>
        private void LoadLanguagePrices()
        {
            // Rebuilds the table from scratch, with one row per language direction of the selected
            // model.
            LanguagePrices.Clear();

            // Loop through all the languages added to the current pricing model  
            SelectedPricingModel.LanguageDirectionPricing.ToList().ForEach(ldp => 
            {
                LanguagePrices.Add(new LanguagePrice()
                {
                    ContextMatch = ldp.ContextMatch,
                    ExactMatch = ldp.ExactMatch,
                    New = ldp.New,
                    PerfectMatch = ldp.PerfectMatch,
                    MachineTranslation = ldp.MachineTranslation,
                    Repetition = ldp.Repetition,
                    SourceLanguage = new Language(new Garletor.Core.Globalization.Language(ldp.SourceLanguage)),
                    TargetLanguage = new Language(new Garletor.Core.Globalization.Language(ldp.TargetLanguage)),
                    PricingUnit = ldp.PricingUnit,
                    FuzzyMatchValues = CalculateFuzzyMatchValues(SelectedPricingModel, ldp)
                });
            });

            // Fetch the fuzzy match categories from the selected pricing model
            FuzzyMatchCategories = SelectedPricingModel.FuzzyMatchCategories.OrderByDescending(o => o.MinimumMatchValue).Select(fm => string.Format("{0}-{1}%", fm.MinimumMatchValue, fm.MaximumMatchValue)).ToList();
        }

        /// <summary>
        /// Calculates fuzzy match costs for language direction based on pricing model.
        /// </summary>
        /// <param name="pricingModel"></param>
        /// <param name="languageDirectionPricing"></param>
        private List<string> CalculateFuzzyMatchValues(PricingModelResponse pricingModel, LanguageDirectionPricing languageDirectionPricing)
        {
            // Produces one price string per category of the model. They come in the same
            // descending MinimumMatchValue order as the column headers built in
            // LoadLanguagePrices, so values line up with headers.
            var calculatedFuzzyMatches = new List<string>();
            foreach (var category in pricingModel.FuzzyMatchCategories.OrderByDescending(o => o.MinimumMatchValue))
            {
                // A direction's fuzzy price is matched to a category by minimum value alone, and a
                // category with no price gets "0". For example, categories with minimums 95, 85
                // and 75, with prices only for 95 and 75, give the 95 price, then "0", then the 75
                // price.
                var fuzzyMatch = languageDirectionPricing.FuzzyMatches.FirstOrDefault(x =>
                        x.Category.MinimumMatchValue == category.MinimumMatchValue
                    );
                calculatedFuzzyMatches.Add(fuzzyMatch != null ? fuzzyMatch.Price.ToString() : "0");
            }

            return calculatedFuzzyMatches;
        }

        /// <summary>
        /// Loads the additional costs for the current pricing model.
        /// </summary>
        private void LoadAdditionalCosts()
        {
            // Replaces the previous model's costs with those of the selected model.
            AdditionalCosts.Clear();

            // Loop through all the additional costs for the selected pricing model
            SelectedPricingModel.AdditionalCosts.ToList().ForEach(AdditionalCosts.Add);
        }

        internal void Save()
        {
            // With no selection, the wizard data keeps whatever id and name it already had.
            if (SelectedPricingModel != null)
            {
                _projectWizardData.PricingModelId = SelectedPricingModel.Id;
                _projectWizardData.PricingModelName = SelectedPricingModel.Name;
            }
        }

        private void PricingModelsAsyncTaskWatcher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mirrors the watcher's busy state into HasFetchNotCompleted for the page.
            if (e.PropertyName.Equals("IsNotCompleted"))
            {
                HasFetchNotCompleted = PricingModelsAsyncTaskWatcher.IsNotCompleted;
            }

            // Reacts once a fetch has finished, whether it faulted or not.
            if (e.PropertyName.Equals("Status") && PricingModelsAsyncTaskWatcher.IsCompleted)
            {
                // On failure, PricingModels keeps its previous value, and the error is flagged for
                // display and logged.
                if (PricingModelsAsyncTaskWatcher.IsFaulted)
                {
                    ShowTimedErrorMessage = true;
                    _logger.Error(PricingModelsAsyncTaskWatcher.ErrorMessage);
                }
                else
                {
                    // On success the list is stored and the watcher property is validated. This
                    // runs ValidatePricingModelLanguageMapping, which toggles the empty-list
                    // banner.
                    PricingModels = PricingModelsAsyncTaskWatcher.Result;
                    ValidateProperty("PricingModelsAsyncTaskWatcher", PricingModelsAsyncTaskWatcher);
                }

                // Reselection runs in both cases. PageStatusChanged is raised here whether or not
                // SubscribeToChanges has run.
                SelectPricingModel();
                PageStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SelectPricingModel()
        {
            // Looks up the remembered id in the current list. A null list, or an id that is not
            // present, yields no match.
            var pricingModel = PricingModels?.FirstOrDefault(model => model.Id.Equals(_lastSelectedPricingModelId));
            if (_lastSelectedPricingModelId != null && pricingModel != null)
            {
                SelectedPricingModel = pricingModel;
                return;
            }

            // With no match, the tables are emptied and the placeholder header restores the 100
            // widths. SelectedPricingModel itself is left unchanged.
            LanguagePrices.Clear();
            AdditionalCosts.Clear();
            FuzzyMatchCategories = new List<string> { StringResources.FuzzyMatchCategories };

        }
    }
}
