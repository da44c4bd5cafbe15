/*
 * Wraps one search result for the TM control, pairs it with an identity built from the provider
 * URI and the memory unit's resource id, and uses DisplayMode to choose which unit to show.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public class SearchResultTranslationUnitItem : ITranslationUnitItem
    {
        public SearchResultTranslationUnitItem(SearchResult searchResult, System.Uri translationProviderUri)
        {
            SearchResult = searchResult;
            // Starts in DisplayMemoryUnit until the control stamps its own mode onto the item.
            DisplayMode = TranslationMemorySearchResultDisplayMode.DisplayMemoryUnit;

            var uri = translationProviderUri?.ToString();
            // SearchResult and its MemoryTranslationUnit must be non-null here; a null provider
            // URI just gives a null URI string in the identifier.
            UniqueIdentifier = new TranslationUnitUniqueIdentifier(uri, SearchResult.MemoryTranslationUnit.ResourceId);
        }

        /// <summary>
        /// The current search result.
        /// </summary>
        public SearchResult SearchResult { get; private set; }

        public TranslationUnitUniqueIdentifier UniqueIdentifier { get; private set; }

        /// <summary>
        /// How to display this item.
        /// </summary>
        public TranslationMemorySearchResultDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// The translation unit to display.
        /// </summary>
        public TranslationUnit DisplayTranslationUnit
        {
            get
            {
                // Any mode other than DisplayMemoryUnit shows the translation proposal, which may be
                // null.
                if (DisplayMode == TranslationMemorySearchResultDisplayMode.DisplayMemoryUnit) return SearchResult.MemoryTranslationUnit;
                return SearchResult.TranslationProposal;
            }
        }

        public TranslationUnit MemoryTranslationUnit
        {
            get { return SearchResult.MemoryTranslationUnit; }
            // Writes through to the shared SearchResult, so every holder of that result sees the
            // new unit; UniqueIdentifier is not rebuilt.
            set { SearchResult.MemoryTranslationUnit = value; }
        }

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }
}
