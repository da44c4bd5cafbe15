/*
 * Converts a TranslationResponseV2 from the translation service into core search results, one slot
 * per requested translation unit. Only results whose origin type is "plain" are kept. Each kept
 * result is converted back through the BCM converter into a translation unit and wrapped in a
 * SearchResult. How it is scored depends on whether the result carries an annotation. All results
 * go into a single SearchResults collection, and that same object is handed to every slot the mask
 * marks as requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.LanguagePlatform.TranslationMemory;
using BffModels = Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Response = Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService.TranslationResponseV2;
using Segment = Garletor.Core.Bcm.BcmModel.Segment;

namespace Garletor.BestMatchService.TranslationProvider.Lookup
{
    public class LookupResponseBuilder : ILookupResponseBuilder
    {
        private const string MetadataKey_CreationUserName = "CreationUserName";
        private const string MetadataKey_ChangeUserName = "ChangeUserName";
        private const string MetadataKey_UseUserName = "UseUserName";
        private const int MinBaseScore = 0;
        private const int MaxBaseScore = 100;

        private readonly IBCMConverter _bcmConverter;


        public LookupResponseBuilder(IBCMConverter bcmConverter)
        {
            _bcmConverter = bcmConverter;
        }

        /// <summary>
        /// A null or empty mask means every unit was requested. Otherwise mask[i] decides slot i
        /// and unrequested slots stay null. For example, mask [false, true, true] fills slots 1 and
        /// 2 with the same object, whose SourceSegment comes from unit 1.
        /// </summary>
        public SegmentAndSubsegmentSearchResults[] BuildLookupResult(Response response, TranslationUnit[] translationUnits, bool[] mask)
        {
            var coreResults = BuildCoreResults(response);
            var combinedResults = new SegmentAndSubsegmentSearchResults(coreResults, null);

            // results for all requested source TUs
            var requestedTMSearchResults = new SegmentAndSubsegmentSearchResults[translationUnits.Length];
            var noMask = mask is null || mask.Length == 0;
            for (var i = 0; i < translationUnits.Length; i++)
            {
                if (noMask || mask[i])
                {
                    // Only the first requested unit sets SourceSegment, because every slot shares
                    // one object and a later assignment would overwrite it for all of them.
                    if (combinedResults.SourceSegment is null)
                    {
                        combinedResults.SourceSegment = translationUnits[i].SourceSegment;
                    }
                    requestedTMSearchResults[i] = combinedResults;
                }
                else
                {
                    requestedTMSearchResults[i] = null;
                }
            }
            return requestedTMSearchResults;
        }

        private SearchResults BuildCoreResults(Response translationResults)
        {
            var results = new SearchResults();

            foreach (var translation in translationResults.Results)
            {
                // A null Origin also fails this test, so results without an origin are skipped.
                if (translation.Origin?.Type != "plain")
                {
                    continue;
                }

                var proposalTu = _bcmConverter.ConvertToLingua(translation.TranslationProposal);
                proposalTu.SetValidOrigin();

                SearchResult result;
                TranslationUnit tu;
                // Without an annotation the result gets a default ScoringResult. Its creation and
                // change dates are both set to the current UTC time, and the proposal is given the
                // duplicate's segment pair.
                if (translation.Insights is null || translation.Insights.Annotation is null)
                {
                    tu = proposalTu.Duplicate();
                    var time = DateTime.UtcNow;
                    tu.SystemFields.CreationDate = time;
                    tu.SystemFields.ChangeDate = time;

                    result = new SearchResult(tu)
                    {
                        ContextData = GetTuContext(proposalTu),
                        TranslationProposal = proposalTu,
                        ScoringResult = new ScoringResult()
                    };
                    result.TranslationProposal.DocumentSegmentPair = tu.DocumentSegmentPair;

                }
                else
                {
                    tu = proposalTu.Duplicate();
                    // Replaces the annotation's target content in the response object itself
                    // before converting it to a bilingual pair, so the caller's response is
                    // changed.
                    translation.Insights.Annotation.TargetContent = new Segment("1");
                    tu.DocumentSegmentPair = _bcmConverter.ConvertToBilingual(translation.Insights.Annotation);
                    // Keys missing from the metadata leave the matching system fields as they came
                    // from the duplicate.
                    UpdateSystemFieldsFromMetadata(tu, translation.Insights.Metadata);

                    result = new SearchResult(tu)
                    {
                        ContextData = GetTuContext(proposalTu),
                        TranslationProposal = proposalTu,
                        ScoringResult = new ScoringResult
                        {
                            BaseScore = GetBaseMatchScore(translation.Statistics.Score),
                            TargetSegmentDiffers = translation.Statistics.Score.TargetSegmentDiffers,
                            TextContextMatch = (TextContextMatch)System.Enum.Parse(typeof(TextContextMatch), translation.Statistics.Score.TextContextMatch.ToString()),
                            AppliedPenalties = BuildAppliedPenalties(translation.Statistics.Score.AppliedPenalties),
                        },
                    };
                }
                result.SetTranslationSource(translation);
                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// A null unit, or one with no context values, gives TuContext(0, 0). Otherwise only the
        /// first context value is used.
        /// </summary>
        private TuContext GetTuContext(TranslationUnit proposalTU)
        {
            if (proposalTU is null || !proposalTU.Contexts.Values.Any())
            {
                return new TuContext(0, 0);
            }
            return new TuContext(proposalTU.Contexts.Values.First());
        }

        private void UpdateSystemFieldsFromMetadata(TranslationUnit tu, Dictionary<string, string> metadata)
        {
            if (metadata is null || tu is null)
            {
                return;
            }
            if (metadata.TryGetValue(MetadataKey_CreationUserName, out var creator))
            {
                tu.SystemFields.CreationDisplayUsername = creator;
            }
            if (metadata.TryGetValue(MetadataKey_ChangeUserName, out var changer))
            {
                tu.SystemFields.ChangeDisplayUsername = changer;
            }
            if (metadata.TryGetValue(MetadataKey_UseUserName, out var user))
            {
                tu.SystemFields.UseDisplayUsername = user;
            }
        }

        /// <summary>
        /// Adds every applied Malus to the match score and clamps the sum to 0..100. For example,
        /// Match 90 with maluses -3 and -2 gives 85, a sum of 104 becomes 100, and a sum of -6
        /// becomes 0.
        /// </summary>
        private int GetBaseMatchScore(BffModels.TranslationStatisticsScore score)
        {
            var calculatedScore = score.Match;                
            if (score.AppliedPenalties is not null)
            {
                foreach (var penalty in score.AppliedPenalties)
                {
                    calculatedScore += penalty.Malus;
                }
            }

            return Math.Max(Math.Min(calculatedScore, MaxBaseScore), MinBaseScore);
        }

        /// <summary>
        /// Null in gives null out, not an empty list. Each penalty type is mapped by name, and a
        /// name unknown to the core enum makes Enum.Parse throw.
        /// </summary>
        private List<AppliedPenalty> BuildAppliedPenalties(ICollection<BffModels.AppliedPenalty> penalties)
        {
            if (penalties is null)
            {
                return null;
            }
            var appliedPenalties = new List<AppliedPenalty>();
            foreach (var penalty in penalties)
            {
                appliedPenalties.Add(new AppliedPenalty(penalty.FilterName, penalty.Malus)
                {
                    Type = (PenaltyType)Enum.Parse(typeof(PenaltyType), penalty.Type.ToString())
                });
            }
            return appliedPenalties;
        }
    }
}
