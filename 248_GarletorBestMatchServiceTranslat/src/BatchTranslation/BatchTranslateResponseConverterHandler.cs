/*
 * Turns the translated document returned by the service back into one SearchResults entry per
 * original input unit, aligned with the mask, and passes the data on. It reads the full
 * request.Mask, which still includes units removed when the request was built, and consumes
 * translated units and paragraph units in order only at positions whose mask is true. Each match
 * takes its score and context-match level from the target translation origin of the paragraph's
 * first segment pair.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class BatchTranslateResponseConverterHandler : Handler<BatchTranslationData>
    {
        private readonly IBCMConverter _bcmConverter;
        private List<bool> _maskList;

        public BatchTranslateResponseConverterHandler(IBCMConverter bCMConverter)
        {
            _bcmConverter = bCMConverter;
        }

        public override void Handle(BatchTranslationData request)
        {
            _maskList = request.Mask.ToList();

            // When BatchTranslateResult is null, SearchResults is not assigned here and the chain
            // simply continues.
            if (request.BatchTranslateResult != null)
            {
                // These units and the paragraph units of the first file are read with one shared
                // counter below, so they are expected to line up one to one.
                var translatedTranslationUnits = _bcmConverter.ConvertDocumentToTranslationUnits(request.BatchTranslateResult.Content, true);

                var file = request.BatchTranslateResult.Content.Files[0];

                var paragraphUnits = file.ParagraphUnits;

                var searchResults = PopulateSearchResultsList(translatedTranslationUnits, paragraphUnits);

                request.SearchResults = searchResults.ToArray();
            }

            // then call the next handler.
            base.Handle(request);
        }

        private List<SearchResults> PopulateSearchResultsList(TranslationUnit[] tus, ParagraphUnitCollection paragraphUnits)
        {
            int tusCounter = 0;                        
            List<SearchResults> searchResultsList = new List<SearchResults>();
            // Example: mask [F,T,F,T] gives [null, result for tu0, null, result for tu1], so the
            // output length equals the mask length.
            for (int i = 0; i < _maskList.Count; i++)
            {
                if (!_maskList[i])
                {
                    searchResultsList.Add(null);
                    continue;
                }

                // A null translated unit has no target: it yields null and still advances
                // tusCounter, so later entries use the next index.
                var hasTarget = tus[tusCounter] != null
                    && tus[tusCounter].TargetSegment != null
                    && tus[tusCounter].TargetSegment.Elements != null
                    && tus[tusCounter].TargetSegment.Elements.Count > 0;
                var searchResults = hasTarget ? ToSearchResults(tus[tusCounter], paragraphUnits[tusCounter]) : null;
                searchResultsList.Add(searchResults);

                tusCounter++;
            }

            return searchResultsList;
        }

        private SearchResults ToSearchResults(TranslationUnit currentTu, ParagraphUnit paragraphUnit)
        {
            // First throws if the paragraph has no segment pairs, and only the first pair's origin
            // is used when it holds several.
            var origin = paragraphUnit.SegmentPairs.First().Target.TranslationOrigin;
            // Always return a SearchResults with at least the source segment
            var res = new SearchResults
            {
                SourceSegment = currentTu.SourceSegment
            };

            // ContextData takes the first stored context value, or null when Contexts is null or
            // holds no values.
            var sr = new SearchResult(currentTu)
            {
                TranslationProposal = currentTu,

                ScoringResult = new ScoringResult
                {
                    IsStructureContextMatch = origin.IsStructureContextMatch,
                    TextContextMatch = GetTextContextMatch(origin.TextContextMatchLevel),
                    BaseScore = origin.MatchPercent
                },

                ContextData = currentTu.Contexts == null
                    ? null
                    : currentTu.Contexts.Values == null || !currentTu.Contexts.Values.Any()
                        ? null
                        : currentTu.Contexts.Values.First()
            };

            // No penalty details are carried over from the response, so AppliedPenalties is left
            // null.
            sr.ScoringResult.AppliedPenalties = null;

            res.Add(sr);

            return res;
        }

        #region Duplicated methods

        /// <summary>
        /// Levels not listed fall back to NoMatch, the same result as None.
        /// </summary>
        private TextContextMatch GetTextContextMatch(TextContextMatchLevel textContextMatchLevel)
        {
            switch (textContextMatchLevel)
            {
                case TextContextMatchLevel.None:
                    return TextContextMatch.NoMatch;

                case TextContextMatchLevel.SourceOnly:
                    return TextContextMatch.SourceMatch;

                case TextContextMatchLevel.SourceAndTarget:
                    return TextContextMatch.SourceTargetMatch;

                default:
                    return TextContextMatch.NoMatch;
            }
        }        

        #endregion
    }
}
