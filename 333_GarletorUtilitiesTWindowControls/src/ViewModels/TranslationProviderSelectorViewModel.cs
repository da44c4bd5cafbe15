/*
 * Holds the state behind the provider selector control: the language pair, the sorted specific
 * cultures to pick it from, the ordered provider containers, the selected one, and the server
 * credentials. Changing the pair turns off providers that cannot serve it. Any change to the
 * provider collection is forwarded as TranslationProvidersCollectionChanged. The provider lists
 * and credential dictionaries it hands out are new collections, so adding or removing items in
 * them leaves this model's own collections unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.Core;

namespace Garletor.Utilities.TWindow.Controls.ViewModels
{
    /// <summary>
    /// The translation provider selector's data: the language pair, the languages to choose it from, the
    /// providers in their order with what is turned on for each, and the credentials of the servers.
    /// </summary>
    public class TranslationProviderSelectorViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The pair starts as en-US to de-DE until a caller sets it.
        /// </summary>
        private LanguagePair _languageDirection = new LanguagePair(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"));
        private TranslationProviderContainer _selectedTranslationProvider;
        private Dictionary<Uri, UserCredentials> _storedCredentials = new Dictionary<Uri, UserCredentials>();

        public TranslationProviderSelectorViewModel()
        {
            // Specific cultures only, such as en-US rather than neutral en, sorted by English
            // name.
            Languages = CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(culture => culture.EnglishName).ToList();
            TranslationProviders = new ObservableCollection<TranslationProviderContainer>();
            // Adds, removes, moves and resets all raise the delegate; changes to a container's own
            // properties do not.
            TranslationProviders.CollectionChanged += (sender, e) => TranslationProvidersCollectionChanged?.Invoke();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event TranslationProviderSelectorDelegate TranslationProvidersCollectionChanged;

        public TranslationProviderSelector Window { get; set; }

        public IList<CultureInfo> Languages { get; }

        public LanguagePair LanguageDirection
        {
            get => _languageDirection;
            set
            {
                // The new pair is stored before UpdateTranslationProvidersEnabled runs, because
                // that method reads LanguageDirection.
                _languageDirection = value;
                OnPropertyChanged(nameof(LanguageDirection));
                UpdateTranslationProvidersEnabled();
            }
        }

        public ObservableCollection<TranslationProviderContainer> TranslationProviders { get; }

        public TranslationProviderContainer SelectedTranslationProvider
        {
            get => _selectedTranslationProvider;
            set
            {
                // Raises PropertyChanged even when the same container is set again.
                _selectedTranslationProvider = value;
                OnPropertyChanged(nameof(SelectedTranslationProvider));
            }
        }

        /// <summary>
        /// The providers in the list, in their order; with <paramref name="filterByLanguage"/> only those
        /// that support the language pair.
        /// </summary>
        public ObservableCollection<TranslationProviderContainer> GetSelectedTranslationProviders(bool filterByLanguage)
        {
            // Order follows TranslationProviders, and false returns every provider. The containers
            // are shared, so switching one in the returned list changes it here too.
            return new ObservableCollection<TranslationProviderContainer>(
                TranslationProviders.Where(provider => !filterByLanguage || provider.SupportsLanguageDirection(LanguageDirection)));
        }

        /// <summary>
        /// A provider that does not support the language pair is turned off.
        /// </summary>
        public void UpdateTranslationProvidersEnabled()
        {
            // Only turns providers off, never on. A provider disabled for an earlier pair stays
            // off after switching back to a pair it supports.
            foreach (var provider in TranslationProviders.Where(provider => !provider.SupportsLanguageDirection(LanguageDirection)))
            {
                provider.IsEnabled = false;
            }
        }

        public void SetStoredCredentials(Dictionary<Uri, UserCredentials> credentials)
        {
            // Null gives an empty set. Copying means later changes to the caller's dictionary do
            // not reach the stored one.
            _storedCredentials = new Dictionary<Uri, UserCredentials>(credentials ?? new Dictionary<Uri, UserCredentials>());
        }

        public Dictionary<Uri, UserCredentials> GetStoredCredentials()
        {
            return new Dictionary<Uri, UserCredentials>(_storedCredentials);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
