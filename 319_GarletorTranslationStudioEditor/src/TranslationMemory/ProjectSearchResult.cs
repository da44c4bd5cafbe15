/*
 * A translation memory search result that also records whether it came from the project
 * translation memory and which provider produced it.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    public class ProjectSearchResult : SearchResult
    {
        /// <summary>
        /// Passes the original memory unit to the base constructor and copies the remaining result
        /// properties one by one, so the new object carries the same proposal, scoring, placeables
        /// and context.
        /// </summary>
        public ProjectSearchResult(SearchResult searchResult, bool fromProjectTm, string translationProviderName)
            : base(searchResult.MemoryTranslationUnit)
        {
            TranslationProposal = searchResult.TranslationProposal;
            ScoringResult = searchResult.ScoringResult;
            MemoryPlaceables = searchResult.MemoryPlaceables;
            PlaceableAssociations = searchResult.PlaceableAssociations;
            ContextData = searchResult.ContextData;
            CascadeEntryIndex = searchResult.CascadeEntryIndex;
            // The two values added here are not part of the base search result.
            FromProjectTm = fromProjectTm;
            TranslationProviderName = translationProviderName;
        }

        public bool FromProjectTm { get; set; }

        public string TranslationProviderName { get; set; }
    }
}
