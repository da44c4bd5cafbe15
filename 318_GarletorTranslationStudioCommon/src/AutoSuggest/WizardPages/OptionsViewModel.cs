/*
 * Backs the wizard page where the user picks the source and target language and an optional filter
 * for building an AutoSuggest dictionary from the translation memory held in the shared wizard
 * data. Moving forward onto the page loads the memory's available languages and fields, plus the
 * previously chosen languages and filter. Moving back saves without checks. Submit first validates
 * the selected language pair and saves only if it passes. The filter is kept in a field whose
 * setter also refreshes its display text. Only the first selected item on each side is used when
 * saving or validating.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    internal class OptionsViewModel : AbstractWizardPageViewModel<AutoSuggestWizardSharedData>
    {
        #region Fields

        private readonly IDisplayService _displayService;
        private readonly Garletor.Desktop.Platform.Services.IMessageService _messageService;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly ILoggerFactory _loggerFactory;

        #endregion

        #region State

        /// <summary>
        /// Current filter expression; null means no filter and is shown as the no-filter text.
        /// </summary>
        private FilterExpression _filter;

        #endregion

        #region Constructors

        public OptionsViewModel(
            IDisplayService displayService,
            Garletor.Desktop.Platform.Services.IMessageService messageService,
            ITranslationProviderService translationProviderService,
            ILoggerFactory loggerFactory)
        {
            _displayService = displayService;
            _messageService = messageService;
            _translationProviderService = translationProviderService;
            _loggerFactory = loggerFactory;
            EditCommand = new RelayCommand(ExecuteEdit);
            // Goes through the setter, so FilterText holds the no-filter text before the page is
            // first loaded.
            Filter = null;

            PageTitle = StringResources.GenerateAutoSuggestDictionaryWizard_OptionsPage_Name;
            PageDescription = StringResources.GenerateAutoSuggestDictionaryWizard_OptionsPage_Description;
        }

        #endregion

        #region Public Properties

        public override string HelpId => "NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_Settings";

        /// <summary>
        /// Filled from the translation memory in Load and handed to the filter dialog together with
        /// the current expression.
        /// </summary>
        public FieldDefinitionCollection Fields { get; set; }

        /// <summary>
        /// Every assignment, including null, recomputes FilterText, so the shown text follows the
        /// stored expression.
        /// </summary>
        public FilterExpression Filter
        {
            get => _filter;
            set
            {
                _filter = value;
                UpdateFilterTextBox();
            }
        }

        public ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem> SourceLanguages { get => Get(() => SourceLanguages); set => Set(() => SourceLanguages, value); }
        public ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem> SelectedSourceLanguages { get => Get(() => SelectedSourceLanguages); set => Set(() => SelectedSourceLanguages, value); }
        public ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem> TargetLanguages { get => Get(() => TargetLanguages); set => Set(() => TargetLanguages, value); }
        public ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem> SelectedTargetLanguages { get => Get(() => SelectedTargetLanguages); set => Set(() => SelectedTargetLanguages, value); }
        /// <summary>
        /// The enabled flags are computed in Load: a side is selectable only when the memory offers
        /// more than one language, and filtering only for an SdltmTranslationMemoryFacade.
        /// </summary>
        public bool SourceEnabled { get => Get(() => SourceEnabled); set => Set(() => SourceEnabled, value); }
        public bool TargetEnabled { get => Get(() => TargetEnabled); set => Set(() => TargetEnabled, value); }
        public bool FilterEnabled { get => Get(() => FilterEnabled); set => Set(() => FilterEnabled, value); }

        public string FilterText { get => Get(() => FilterText); set => Set(() => FilterText, value); }

        public ICommand EditCommand { get; }

        #endregion

        #region AbstractWizardPageViewModel Implementation

        public override void OnShow(bool navigatesForward)
        {
            // Coming back from a later page skips Load, so the on-screen selections stay as the
            // user left them instead of being re-read from the shared data.
            if (!navigatesForward)
            {
                return;
            }
            Load();
        }

        public override bool OnBack()
        {
            // Going back stores the selections without validation so they are kept for a return to
            // this page.
            Save();
            return true;
        }

        public override bool Submit()
        {
            // A new validator is built on each submit from a directory wrapper, the provider
            // service and a typed logger.
            var validator = new GenerateAutoSuggestDictionaryWizardDataValidator(
                new Garletor.Desktop.Platform.Implementation.SystemIO.DirectoryWrapper(), 
                _translationProviderService, _loggerFactory.CreateLogger<GenerateAutoSuggestDictionaryWizardDataValidator>());

            // Only the first selected item per side is checked; an empty selection is passed as
            // null, and the validator supplies the message shown on failure.
            var isValid = validator.AreSourceAndTargetLanguagesValid(
                GetFirstLanguageOrDefault(SelectedSourceLanguages),
                GetFirstLanguageOrDefault(SelectedTargetLanguages),
                out var invalidMessage);

            if (isValid)
            {
                Save();
                return true;
            }
            // Returning false keeps the wizard on this page after the message.
            _messageService.ShowInformation(invalidMessage);
            return false;
        }

        #endregion

        #region Private Methods

        private void Load()
        {
            SourceLanguages = GetLanguageItems(_model.TranslationMemoryFacade.AvailableSourceLanguages);
            TargetLanguages = GetLanguageItems(_model.TranslationMemoryFacade.AvailableTargetLanguages);
            Fields = _model.TranslationMemoryFacade.Fields;
            SourceEnabled = _model.TranslationMemoryFacade.AvailableSourceLanguages.Count > 1;
            TargetEnabled = _model.TranslationMemoryFacade.AvailableTargetLanguages.Count > 1;
            FilterEnabled = _model.TranslationMemoryFacade is SdltmTranslationMemoryFacade;

            // Preselects the items whose IsoCode equals the shared language code ignoring case, so
            // en-us matches en-US; if none match, the selection is empty and Save keeps the old
            // language.
            var languageItems = SourceLanguages.Where(sl => sl.IsoCode.Equals(_model.SourceLanguage.LanguageCode, System.StringComparison.OrdinalIgnoreCase));
            SelectedSourceLanguages = new ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem>
                (
                    languageItems
                );
            var targetLanguageItems = TargetLanguages.Where(tl => tl.IsoCode.Equals(_model.TargetLanguage.LanguageCode, System.StringComparison.OrdinalIgnoreCase));
            SelectedTargetLanguages = new ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem>
                (
                    targetLanguageItems
                );
            // Assigned through the property so FilterText shows the stored filter.
            Filter = _model.Filter;
        }

        private void ExecuteEdit()
        {
            // The dialog edits this data object; its FilterExpression is copied back only when
            // ShowDialog returns true, so a false or null result leaves Filter unchanged.
            var data = new FilterExpressionData
            {
                Fields = Fields,
                FilterExpression = Filter
            };

            var result = _displayService.ShowDialog<IWindow<FilterExpressionData>, FilterExpressionData>(data);
            if (result == true)
            {
                Filter = data.FilterExpression;
            }
        }

        private void UpdateFilterTextBox()
        {
            FilterText = Filter == null ? StringResources.NoFilterSet: Util.GetFilterExpressionDisplayString(Filter);
        }

        /// <summary>
        /// A side with no selected language keeps its previous value in the shared data; Submit checks
        /// the selections through the validator before calling Save.
        /// </summary>
        private void Save()
        {
            if (SelectedSourceLanguages?.Any() == true)
            {
                // new CultureInfo throws CultureNotFoundException for a name it does not
                // recognise.
                _model.SourceLanguage = new Language(new CultureInfo(SelectedSourceLanguages.First().IsoCode));
            }
            if (SelectedTargetLanguages?.Any() == true)
            {
                _model.TargetLanguage = new Language(new CultureInfo(SelectedTargetLanguages.First().IsoCode));
            }
            // Written even when null, which clears any filter held in the shared data.
            _model.Filter = Filter;
        }

        private Language GetFirstLanguageOrDefault(ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem> languageItems)
        {
            // Returns null when the collection is null or empty or its first item has no IsoCode;
            // otherwise a Language built directly from that code.
            var selectedLanguage = languageItems?.FirstOrDefault();
            var languageIsoCode = selectedLanguage?.IsoCode;
            return (languageIsoCode == null) ? null : new Language(languageIsoCode);
        }

        private ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem> GetLanguageItems(IList<Language> languages)
        {
            // A null list gives an empty collection rather than null.
            if (languages == null)
            {
                return new ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem>();
            }
            // Each Language becomes a LanguageItem holding a Flag built from it, with null as the
            // second argument.
            var languageItems = languages.Select(l => new Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem(new Flag(l), null));
            return new ObservableCollection<Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model.LanguageItem>(languageItems);
        }

        #endregion
    }
}
