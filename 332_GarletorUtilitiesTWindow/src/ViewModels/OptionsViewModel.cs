using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.Views;
using LP = Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// The options window's data: the translation providers (through the window's provider selector),
    /// the languages whose fonts can be set, and the fields and filters of updates and lookups, all kept
    /// in <see cref="DataProvider"/>.
    /// </summary>
    public class OptionsViewModel
    {
        public OptionsViewModel()
        {
            Languages = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .OrderBy(culture => culture.EnglishName)
                .Select(culture => new Language(culture))
                .ToList();
        }

        public OptionsWindow Window { get; set; }

        public IList<Language> Languages { get; }

        public Language SelectedLanguage { get; set; }

        public LanguagePair LanguageDirection => DataProvider.Instance.LanguageDirection;

        public ObservableCollection<DataLayer.KeyValuePair<FieldPairContainer, TranslationProviderContainer>> Fields => DataProvider.Instance.Fields;

        public ObservableCollection<LP.Filter> Filters => DataProvider.Instance.Filters;

        /// <summary>
        /// Hands the window's provider selector the language pair, the providers and the servers' credentials.
        /// </summary>
        public void InitializeTranslationProviderSelector()
        {
            var selector = Window.translationProviderSelector;
            selector.LanguageDirection = DataProvider.Instance.LanguageDirection;
            selector.SetTranslationProviders(DataProvider.Instance.TranslationProviders);
            selector.SetStoredCredentials(DataProvider.Instance.StoredCredentials);
        }

        /// <summary>
        /// Drops the update fields of providers that are no longer in the list.
        /// </summary>
        public void InitializeFields()
        {
            var providers = Window.translationProviderSelector.GetSelectedTranslationProviders(false);
            foreach (var field in Fields.Where(field => !providers.Contains(field.Value)).ToList())
            {
                Fields.Remove(field);
            }
        }

        /// <summary>
        /// Answers the filter windows' request for the providers, whose fields their expressions name; the
        /// main window unregisters the answer when the options window closes.
        /// </summary>
        public void InitializeFilters()
        {
            Mediator.Instance.Register(OnGetTranslationProviders, ViewModelMessages.GetTranslationProviders);
        }

        private void OnGetTranslationProviders(object parameter)
        {
            Mediator.Instance.NotifyColleagues(ViewModelMessages.TranslationProvidersCollectionChanged,
                Window.translationProviderSelector.GetSelectedTranslationProviders(false));
        }
    }
}
