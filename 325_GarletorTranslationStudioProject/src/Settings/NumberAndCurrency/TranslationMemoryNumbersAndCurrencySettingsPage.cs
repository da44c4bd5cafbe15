/*
 * Drives the translation memory numbers and currency settings page by pairing a view with its view
 * model and managing an edit session on the TranslationMemorySettings group. GetControl opens the
 * session and builds the view once, then marks the page busy. OnActivate gathers the cascade's
 * separator lists and the culture's default separators, hands them to the view model and clears
 * the busy flag. Save delegates to the view model, and AfterSave or Cancel closes the session by
 * committing or discarding it.
 */
using System.Globalization;
using System.Windows;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.View;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.NumberAndCurrency
{
    class TranslationMemoryNumbersAndCurrencySettingsPage : AbstractProjectConfigurationSettingsPage
	{
        private TranslationMemoryNumbersAndCurrencySettingsPageModel _viewModel;
        private TranslationMemoryNumbersAndCurrencySettingsPageView _view;
		private TranslationMemorySettings _numberSettings;

        public override void Dispose()
        {
            _viewModel = null;
            _view = null;
        }

        public override object GetControl()
        {
            // The settings group is fetched and BeginEdit is called only when the view is created,
            // so repeated calls reuse one edit session; after Dispose clears the view, the next
            // call starts a new one.
            if (_view == null)
            {
                _numberSettings = SettingsBundle.GetSettingsGroup<TranslationMemorySettings>();
                _numberSettings.BeginEdit();

                _view = new TranslationMemoryNumbersAndCurrencySettingsPageView();
                _viewModel = new TranslationMemoryNumbersAndCurrencySettingsPageModel();
                _view.DataContext = _viewModel;
            }

            // The flag stays set until OnActivate has loaded the data.
            _viewModel.IsInProgress = true;
            return _view;
        }

        /// <summary>
        /// Relies on GetControl having run first, since _viewModel is used without a null check.
        /// </summary>
        public override void OnActivate()
        {
            var cascade = Garletor.ProjectApi.Implementation.LanguageDirectionHelper.CreateCascade(LanguageDirection, true);
            // True when the cascade has at least one entry, even if no entry supplies separators.
            bool hasLanguageResources = cascade.CascadeEntries.Count > 0;
            var culture = LanguageDirection.TargetLanguage.CultureInfo;

            var numberRecognizersService = new NumberRecognizersService(cascade.CascadeEntries, culture);
            var recognizers = numberRecognizersService.GetNumberRecognizers();

            var languageResourceProvider = new DefaultLanguageResourceProvider();
            var defaultNumber = languageResourceProvider.GetDefaultNumberSeparators(culture);
            _viewModel.SetData(_numberSettings, culture, recognizers, defaultNumber, hasLanguageResources);
            _viewModel.IsInProgress = false;
        }

        public override void ResetToDefaults()
        {
            _viewModel.Reset();
        }

        public override void Save()
        {
            _viewModel.Save();
        }

        public override void AfterSave()
        {
            _numberSettings.EndEdit();
        }

        public override void Cancel()
        {
            _numberSettings.CancelEdit();
        }

        /// <summary>
        /// Input is accepted only while the view model reports no validation errors.
        /// </summary>
        public override bool ValidateInput()
        {
            return !_viewModel.HasErrors;
        }
    }
}
