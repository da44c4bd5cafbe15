/*
 * Exposes a public terminology provider through the internal ITerminologyProvider interface. Most
 * members forward directly to the wrapped provider. Entries, filters, definitions, languages and
 * search results are converted on every call, so repeated reads return new objects. Disposing the
 * adapter disposes the wrapped provider, and GetInternalProvider hands that provider back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Public;
using MideLix.API.TranslationResources.Terminology;
using MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces;
using MideLix.API.TranslationResources.Terminology.Definition;
using MideLix.API.TranslationResources.Terminology.Search;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    internal sealed class TerminologyProviderAdapter : ITerminologyProvider
    {
        private readonly MideLix.API.TranslationResources.Terminology.ITerminologyProvider _publicterminologyProvider;

        public TerminologyProviderAdapter(MideLix.API.TranslationResources.Terminology.ITerminologyProvider terminologyProvider)
        {
            _publicterminologyProvider = terminologyProvider;
        }

        public string Name
        {
            get { return _publicterminologyProvider.Name; }
        }   

        public string Description
        {
            get { return _publicterminologyProvider.Description; }
        }

        public string Id
        {
            get { return _publicterminologyProvider.Id; }
        }

        public Uri Uri
        {
            get { return _publicterminologyProvider.Uri; }
        }

        public TerminologyProviderType Type
        {
            // Reported as Custom whatever the wrapped provider is.
            get { return TerminologyProviderType.Custom; }
        }

        public bool IsReadOnly
        {
            get { return _publicterminologyProvider.IsReadOnly; }
        }

        public bool SearchEnabled
        {
            get { return _publicterminologyProvider.SearchEnabled; }
        }

        public Definition Definition
        {
            // Converted again on every read of the property.
            get { return _publicterminologyProvider.Definition.ToInternalDefinition(); }
        }

        public FilterDefinition ActiveFilter
        {
            get { return _publicterminologyProvider.ActiveFilter.ToInternalFilter(); }
            // The internal filter is converted to the public form before it is stored on the
            // wrapped provider.
            set { _publicterminologyProvider.ActiveFilter = value.ToPublicFilter(); }
        }

        public bool IsInitialized
        {
            get { return _publicterminologyProvider.IsInitialized; }
        }

        public void Dispose()
        {
            // The adapter owns the wrapped provider: disposing one disposes the other.
            _publicterminologyProvider.Dispose();
        }

        public Entry GetEntry(int id)
        {
            var entry = _publicterminologyProvider.GetEntry(id);

            // A missing entry comes back as null instead of being converted.
            return entry == null ? null : entry.ToInternalEntry();
        }

        public IList<FilterDefinition> GetFilters()
        {
            return _publicterminologyProvider.GetFilters().Select(filter => filter.ToInternalFilter()).ToList();
        }

        public IList<ILanguage> GetLanguages()
        {
            // OfType only changes the element type to ILanguage; every adapter passes it, so
            // nothing is filtered out.
            return _publicterminologyProvider.GetLanguages().Select(language =>
                new LanguageAdapter(language)).OfType<ILanguage>().ToList();
                
        }

        public bool Initialize()
        {
            return _publicterminologyProvider.Initialize();
        }

        public bool IsProviderUpToDate()
        {
            return _publicterminologyProvider.IsProviderUpToDate();
        }

        public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired)
        {
            // The internal languages are wrapped in public adapters and the mode is converted to
            // its public form; the text, the count and the flag pass through unchanged.
            var results = _publicterminologyProvider.Search(text, 
                new Public.LanguageAdapter(source), 
                new Public.LanguageAdapter(destination), 
                maxResultsCount, 
                Public.SearchModeConverter.ConvertToPublicSearchMode(mode),
                targetRequired);

            // Each result is converted in order; null results stay null.
            return results.Select(result => result.ToInternalSearchResult()).ToList();
        }


        public void SetDefault(bool value)
        {
            _publicterminologyProvider.SetDefault(value);
        }

        public bool Uninitialize()
        {
            return _publicterminologyProvider.Uninitialize();
        }

        /// <summary>
        /// Gives callers the underlying public provider, for example to unwrap an adapted provider.
        /// </summary>
        public MideLix.API.TranslationResources.Terminology.ITerminologyProvider GetInternalProvider()
        {
            return _publicterminologyProvider;
        }
    }
}
