/*
 * Wraps an ITranslationProvider for TWindow's provider list and exposes its per-provider switches
 * and penalty to bindings through PropertyChanged. The constructor sorts the provider by runtime
 * type and starts each switch from what the provider can do. Name, URI, capabilities and
 * language-direction calls read the wrapped provider at each call, so they always reflect its
 * current state. The four switch setters go through Set and raise PropertyChanged only on a real
 * change.
 */
using System;
using System.ComponentModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.Utilities.TWindow.Controls
{
    /// <summary>
    /// A translation provider in TWindow's list, with what the user turned on for it: the provider as a
    /// whole, lookups, concordance searches and updates, and the penalty its matches get.
    /// </summary>
    public class TranslationProviderContainer : INotifyPropertyChanged
    {
        /// <summary>
        /// The kinds of provider. TWindow's files name them in several ways; the other names are
        /// aliases of the three kinds.
        /// </summary>
        public enum ProviderTypes
        {
            /// <summary>
            /// Aliases share their kind's numeric value. Enum.Parse of "LocalTranslationMemory" or
            /// "FILEBASED" therefore gives FileBased, and ToString on such a value may return any
            /// of its names.
            /// </summary>
            FileBased,
            ServerBased,
            OpenTransTrans,
            FILEBASED = FileBased,
            LocalTranslationMemory = FileBased,
            SERVERBASED = ServerBased,
            Server = ServerBased,
            RemoteTranslationMemory = ServerBased
        }

        private bool _isEnabled;
        private bool _isLookupEnabled;
        private bool _isConcordanceEnabled;
        private bool _isUpdateEnabled;
        private int _penalty;

        /// <summary>
        /// A new provider is on for lookups, and for concordance searches and updates where it can do them.
        /// </summary>
        public TranslationProviderContainer(ITranslationProvider translationProvider)
        {
            // Null is refused up front, because every member reads the wrapped provider.
            TranslationProvider = translationProvider ?? throw new ArgumentNullException(nameof(translationProvider));
            // Any provider that is neither of the two memory types becomes OpenTransTrans.
            ProviderType = translationProvider is FileBasedTranslationMemory
                ? ProviderTypes.FileBased
                : translationProvider is ServerBasedTranslationMemory ? ProviderTypes.ServerBased : ProviderTypes.OpenTransTrans;
            _isEnabled = true;
            _isLookupEnabled = true;
            // Concordance and update start on only where supported. For example, a read-only
            // memory has SupportsUpdate false and so starts with updates off.
            _isConcordanceEnabled = SupportsConcordanceSearch;
            _isUpdateEnabled = SupportsUpdate;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslationProvider TranslationProvider { get; }

        public ProviderTypes ProviderType { get; }

        public string Name => TranslationProvider.Name;

        public Uri Uri => TranslationProvider.Uri;

        public bool SupportsConcordanceSearch => TranslationProvider.SupportsConcordanceSearch;

        /// <summary>
        /// A read-only provider counts as not updatable even when it reports update support.
        /// </summary>
        public bool SupportsUpdate => TranslationProvider.SupportsUpdate && !TranslationProvider.IsReadOnly;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value, nameof(IsEnabled));
        }

        public bool IsLookupEnabled
        {
            get => _isLookupEnabled;
            set => Set(ref _isLookupEnabled, value, nameof(IsLookupEnabled));
        }

        public bool IsConcordanceEnabled
        {
            get => _isConcordanceEnabled;
            set => Set(ref _isConcordanceEnabled, value, nameof(IsConcordanceEnabled));
        }

        public bool IsUpdateEnabled
        {
            get => _isUpdateEnabled;
            set => Set(ref _isUpdateEnabled, value, nameof(IsUpdateEnabled));
        }

        public int Penalty
        {
            get => _penalty;
            // Unlike the switches, Penalty raises PropertyChanged on every set, even with the same
            // value, and accepts any int with no range check here.
            set
            {
                _penalty = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Penalty)));
            }
        }

        public bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            return TranslationProvider.SupportsLanguageDirection(languageDirection);
        }

        public ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            return TranslationProvider.GetLanguageDirection(languageDirection);
        }

        public override string ToString()
        {
            return Name;
        }

        private void Set(ref bool field, bool value, string propertyName)
        {
            // Comparing first means a binding that writes back the value it just read raises no
            // event.
            if (field == value)
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
