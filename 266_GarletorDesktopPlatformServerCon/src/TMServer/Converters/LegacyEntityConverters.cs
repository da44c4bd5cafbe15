/*
 * Converts legacy-format search responses from the TM server into core search result objects. Each
 * translation unit in the response is turned into core translation units through the supplied
 * converter, and only the first unit it produces is used. Segment results and subsegment results
 * are built separately, then combined. Units taken from the response get a checked translation
 * origin and an insert date set to the current local time at conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    internal static class LegacyEntityConverters
    {
        /// <summary>
        /// Name of the field added to each subsegment memory unit, which holds that unit's origin
        /// system.
        /// </summary>
        private const string TranslationResourceID = "TranslationResourceID";

        /// <summary>
        /// Returns null for a null response. Otherwise both parts come from the same response
        /// object.
        /// </summary>
        internal static SegmentAndSubsegmentSearchResults ToCoreSegmentAndSubsegmentSearchResults(
            LegacySegmentAndSubsegmentSearchResults restSubsegmentSearchResults, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (restSubsegmentSearchResults == null)
            {
                return null;
            }

            var results = ToCoreSearchResults(restSubsegmentSearchResults, bcmToTransUnitConverter);
            var subsegmentResults =
                ToCoreSubsegmentSearchResultsCollection(restSubsegmentSearchResults.SubsegmentSearchResults, bcmToTransUnitConverter);
            return new SegmentAndSubsegmentSearchResults(results, subsegmentResults);
        }

        /// <summary>
        /// A null response gives null. Word counts and document placeables are copied only when
        /// present, so on a missing value the SearchResults default stays in place.
        /// </summary>
        internal static SearchResults ToCoreSearchResults(LegacySegmentAndSubsegmentSearchResults restSearchResults, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (restSearchResults == null)
            {
                return null;
            }

            var results = new SearchResults
            {
                MultipleTranslations = restSearchResults.MultipleTranslations
            };

            if (restSearchResults.SourceWordCounts != null)
            {
                results.SourceWordCounts = EntityConverters.ToSourceWordCounts(restSearchResults.SourceWordCounts);
            }
            
            if (restSearchResults.DocumentPlaceables != null)
            {
                results.DocumentPlaceables = EntityConverters.ToDocumentPlaceables(restSearchResults.DocumentPlaceables);
            }

            // ToSortOrder writes into results rather than returning a value, so it must run after
            // results is created.
            EntityConverters.ToSortOrder(results, restSearchResults.SortOrder);
            results.SourceHash = restSearchResults.SourceHash;

            // The source segment is set only when the fragment yields at least one unit. Otherwise
            // SourceSegment keeps its default.
            if (restSearchResults.SourceFragment != null)
            {
                var sourceTransUnit = bcmToTransUnitConverter
                    .BcmToTranslationUnits(restSearchResults.SourceFragment, true)
                    .FirstOrDefault();
                if (sourceTransUnit != null)
                {
                    results.SourceSegment = sourceTransUnit.SourceSegment;
                }
            }

            // A result whose memory unit yields no translation unit is skipped. For example, four
            // results where one fails to convert give three entries.
            foreach (var restSearchResult in restSearchResults.Results)
            {
                var memoryTransUnit = bcmToTransUnitConverter
                    .BcmToTranslationUnits(restSearchResult.MemoryTranslationUnit, true)
                    .FirstOrDefault();
                if (memoryTransUnit != null)
                {
                    var coreSearchResult = new SearchResult(memoryTransUnit);
                    ToCoreSearchResult(coreSearchResult, restSearchResult, bcmToTransUnitConverter);
                    
                    results.Add(coreSearchResult);
                }
            }

            return results;
        }

        /// <summary>
        /// Fills a core result that already holds its memory unit. Proposal and memory units are
        /// adjusted first, then the shared EntityConverters step copies the remaining fields.
        /// </summary>
        private static void ToCoreSearchResult(SearchResult coreSearchResult, LegacyFragmentSearchResult restSearchResult, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (coreSearchResult.MemoryTranslationUnit != null)
            {
                EntityConverters.EnsureValidTranslationOrigin(coreSearchResult.MemoryTranslationUnit);
                // Any insert date that arrived with the unit is replaced by the conversion time.
                coreSearchResult.MemoryTranslationUnit.InsertDate = DateTime.Now;
            }

            if (restSearchResult.TranslationProposal != null)
            {
                // The proposal takes the first converted unit. If none is produced, the proposal
                // stays null.
                coreSearchResult.TranslationProposal = bcmToTransUnitConverter
                    .BcmToTranslationUnits(restSearchResult.TranslationProposal, true).FirstOrDefault();
                if (coreSearchResult.TranslationProposal != null)
                {
                    EntityConverters.EnsureValidTranslationOrigin(coreSearchResult.TranslationProposal);
                    coreSearchResult.TranslationProposal.InsertDate = DateTime.Now;
                }
            }

            EntityConverters.ToCoreSearchResult(coreSearchResult, restSearchResult);
        }

        /// <summary>
        /// A null or empty list gives null. The source features and the source segment come only
        /// from the first collection.
        /// </summary>
        internal static SubsegmentSearchResultsCollection ToCoreSubsegmentSearchResultsCollection(List<LegacySubsegmentFragmentSearchResultsCollection> restSubsegmentResultsCollections, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (restSubsegmentResultsCollections == null || !restSubsegmentResultsCollections.Any())
            {
                return null;
            }

            var coreSubsegmentSearchResults = new SubsegmentSearchResultsCollection
            {
                SourceSegmentFeatures = restSubsegmentResultsCollections[0].SourceSegmentFeatures,
                ResultsPerFragment = new List<SubsegmentSearchResults>()
            };

            // The per-fragment results of all collections are joined in order. For example,
            // collections with 3 and 2 fragments give 5 entries.
            foreach (var fragmentResultCollection in restSubsegmentResultsCollections)
            {
                coreSubsegmentSearchResults.ResultsPerFragment.AddRange(fragmentResultCollection.ResultsPerFragment.Select(r => ToCoreSubsegmentSearchResults(r, bcmToTransUnitConverter)).ToList());
            }

            // The source segment is taken from the first collection's first converted unit, and is
            // left unset if conversion yields nothing.
            if (restSubsegmentResultsCollections[0].SourceSegment != null)
            {
                var bcmToTransUnitsConverter = restSubsegmentResultsCollections[0].SourceSegment;
                var sourceTransUnit = bcmToTransUnitConverter.BcmToTranslationUnits(bcmToTransUnitsConverter, true)
                    .FirstOrDefault();
                if (sourceTransUnit != null)
                {
                    coreSubsegmentSearchResults.SourceSegment = sourceTransUnit.SourceSegment;
				}
            }

            return coreSubsegmentSearchResults;
        }

        /// <summary>
        /// Keeps the feature start index and the counts from the response, then converts each
        /// result in order.
        /// </summary>
        private static SubsegmentSearchResults ToCoreSubsegmentSearchResults(LegacySubsegmentSearchResults restSubsegmentSearchResults, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            var coreSubsegmentSearchResults = new SubsegmentSearchResults(restSubsegmentSearchResults.SourceFeatureStartIndex, 
                restSubsegmentSearchResults.SourceFeatureCount, restSubsegmentSearchResults.SignificantFeatureCount);

            foreach (var restSearchResult in restSubsegmentSearchResults.Results)
            {
                coreSubsegmentSearchResults.Add(ToCoreSubsegmentSearchResult(restSearchResult, bcmToTransUnitConverter));
            }

            return coreSubsegmentSearchResults;
        }

        /// <summary>
        /// Builds one subsegment match from its memory unit plus the token positions, counts, match
        /// type, feature string and confidence in the response.
        /// </summary>
        private static SubsegmentSearchResult ToCoreSubsegmentSearchResult(LegacySubsegmentFragmentSearchResult restSearchResult, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            var memoryTransUnit = bcmToTransUnitConverter.BcmToTranslationUnits(restSearchResult.MemoryTranslationUnit, true).FirstOrDefault();

            // The caller adds whatever this method returns, so a unit that fails to convert
            // becomes a null entry.
            if (memoryTransUnit == null)
            {
                return null;
            }

            var coreSearchResult =new SubsegmentSearchResult(memoryTransUnit, restSearchResult.MatchTokenIndex, 
                restSearchResult.MatchTokenCount, restSearchResult.QueryTokenIndex, restSearchResult.QueryTokenCount, 
                restSearchResult.TranslationTokenIndex, restSearchResult.TranslationTokenCount, EntityConverters.ToCoreSubsegmentMatchType(restSearchResult.MatchType),
                restSearchResult.TranslationFeatureString, restSearchResult.Confidence);

            if (restSearchResult.TranslationProposal != null)
            {
                coreSearchResult.TranslationProposal = bcmToTransUnitConverter.BcmToTranslationUnits(restSearchResult.TranslationProposal, true).FirstOrDefault();
                if (coreSearchResult.TranslationProposal != null)
                {
                    EntityConverters.EnsureValidTranslationOrigin(coreSearchResult.TranslationProposal);
                    coreSearchResult.TranslationProposal.InsertDate = DateTime.Now;
                }
            }

            // After the shared fields are copied, the memory unit gets one more field value
            // carrying its origin system under TranslationResourceID.
            EntityConverters.ToCoreSearchResult(coreSearchResult, restSearchResult);

            var singleStringFieldValue = new SingleStringFieldValue(TranslationResourceID) { Value = memoryTransUnit.OriginSystem };
            memoryTransUnit.FieldValues.Add(singleStringFieldValue);

            return coreSearchResult;
        }
    }
}
