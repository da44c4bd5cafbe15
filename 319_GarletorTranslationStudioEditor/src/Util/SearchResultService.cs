/*
 * Rebuilds a search result around the target text that fuzzy match repair kept before repairing.
 * The cascade entry index and scoring result are copied across, and the source segment is left
 * empty.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;
using Garletor.ProjectApi.Translation.FuzzyMatchRepair;

namespace Garletor.TranslationStudio.Editor.Util
{
    class SearchResultService : ISearchResultService
    {
        public SearchResult GetOriginalNonRepairedSearchResult(SearchResult searchResult)
        {
            Segment targetSegment =  GetOriginalTargetSegment(searchResult.MetaData);
            // The source is always a new empty Segment. The target is empty too when no repair
            // metadata was found.
            TranslationUnit tu = new TranslationUnit(new Segment(), targetSegment);

            return new SearchResult(tu)
            {
                CascadeEntryIndex = searchResult.CascadeEntryIndex,
                ScoringResult = searchResult.ScoringResult
            };
        }

        /// <summary>
        /// Returns OriginalTarget only when the "FuzzyMatchRepair" entry exists, holds
        /// SearchResultMatchRepairMetaData and has a non-null target. Any other case yields an
        /// empty Segment, never null.
        /// </summary>
        static Segment GetOriginalTargetSegment(IReadOnlyDictionary<string, object> metaData)
        {
            if (metaData.ContainsKey("FuzzyMatchRepair"))
            {
                // The `as` cast gives null for a value of another type instead of throwing.
                var repairMetaData = metaData["FuzzyMatchRepair"] as SearchResultMatchRepairMetaData;
                if (repairMetaData != null && repairMetaData.OriginalTarget != null)
                {
                    return repairMetaData.OriginalTarget;
                }
            }

            return new Segment();
        }
    }
}
