/*
 * Adapts a wrapped terminology provider to the TB.ITerminologyProvider interface, forwarding each
 * call to it. Property reads and most calls pass straight through, while definitions, filters,
 * entries, languages and search results are converted between the two type families on every call
 * rather than cached. The adapter owns the wrapped provider: disposing the adapter disposes it
 * too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic;
using TB = Garletor.TranslationResourcesApi.TB;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    internal class TerminologyProviderAdapter : TB.ITerminologyProvider
    {
        private readonly ITerminologyProvider _publicTerminologyProvider;

        public TerminologyProviderAdapter(ITerminologyProvider terminologyProvider)
        {
            _publicTerminologyProvider = terminologyProvider;
        }

        #region ITerminologyProvider Implementation
        public string Name => _publicTerminologyProvider.Name;

        public string Description => _publicTerminologyProvider.Description;

        public string Id => _publicTerminologyProvider.Id;

        public Uri Uri => _publicTerminologyProvider.Uri;

        public bool IsReadOnly => _publicTerminologyProvider.IsReadOnly;

        public bool SearchEnabled => _publicTerminologyProvider.SearchEnabled;

        /// <summary>
        /// Converted on every read, so changes in the wrapped provider's definition show up on the
        /// next read.
        /// </summary>
        public TB.Definition Definition => _publicTerminologyProvider.Definition.ToInternalDefinition();

        public TB.FilterDefinition ActiveFilter
        {
            // A null filter stays null in both directions, so clearing the filter through the
            // adapter clears it on the wrapped provider.
            get => _publicTerminologyProvider.ActiveFilter?.ToInternalFilterDefinition();
            set => _publicTerminologyProvider.ActiveFilter = value?.ToPublicFilterDefinition();
        }

        public bool IsInitialized => _publicTerminologyProvider.IsInitialized;

        /// <summary>
        /// Always reports Custom, whatever kind of provider is wrapped.
        /// </summary>
        public TB.TerminologyProviderType Type => TB.TerminologyProviderType.Custom;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The wrapped provider is disposed only on an explicit Dispose call, not from a finalizer
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _publicTerminologyProvider.Dispose();
            }
        }

        public TB.Entry GetEntry(int id)
        {
            return _publicTerminologyProvider.GetEntry(id)?.ToInternalEntry();
        }

        public IList<TB.FilterDefinition> GetFilters()
        {
            // The null-conditional covers the whole chain, so a null filter list from the wrapped
            // provider comes back as null instead of throwing.
            return _publicTerminologyProvider.GetFilters()
                ?.Select(filter => filter.ToInternalFilterDefinition())
                .ToList();
        }

        public IList<TB.ILanguage> GetLanguages()
        {
            // OfType casts each adapter to TB.ILanguage and drops any that do not implement it.
            return _publicTerminologyProvider.GetLanguages()
                ?.Select(l => new LanguageAdapter(l))
                .OfType<TB.ILanguage>()
                .ToList();
        }

        public bool Initialize()
        {
            return _publicTerminologyProvider.Initialize();
        }

        public bool IsProviderUpToDate()
        {
            return _publicTerminologyProvider.IsProviderUpToDate();
        }

        public IList<TB.SearchResult> Search(string text, TB.ILanguage source, TB.ILanguage destination, int maxResultsCount, TB.SearchMode mode, bool targetRequired)
        {
            // The search mode is cast by its underlying number, so both enums must give each mode
            // the same value. Each result is rebuilt from its Id, Language, Score and Text only.
            return _publicTerminologyProvider.Search(text, new InternalToPublic.LanguageAdapter(source), new InternalToPublic.LanguageAdapter(destination), maxResultsCount, (SearchMode)mode, targetRequired)
                .Select(searchResult => new TB.SearchResult { Id = searchResult.Id, Language = new LanguageAdapter(searchResult.Language), Score = searchResult.Score, Text = searchResult.Text }).ToList();
        }

        public void SetDefault(bool value)
        {
            _publicTerminologyProvider.SetDefault(value);
        }

        public bool Uninitialize()
        {
            return _publicTerminologyProvider.Uninitialize();
        }
        #endregion

        /// <summary>
        /// The returned instance is still owned by this adapter and is disposed along with it.
        /// </summary>
        public ITerminologyProvider GetPublicTerminologyProvider()
        {
            return _publicTerminologyProvider;
        }
    }
}
