/*
 * Converts a BFF scoring contract into the translation memory's ScoringResult. Build copies the
 * scalar scores and flags directly and hands the penalty list, edit distance and concordance
 * ranges to three private helpers, each of which creates new platform objects from the contract's
 * items. Enum values arrive as strings and are turned back into platform enums with Enum.Parse,
 * which throws when the name is not defined. Null nested collections stay null in the result
 * rather than becoming empty lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Holds no fields, so one instance can be reused for any number of Build calls.
    /// </summary>
    public class ScoringResultBuilder
    {
        /// <summary>
        /// Build a ScoringResult from a BFF contract
        /// </summary>
        public Garletor.LanguagePlatform.TranslationMemory.ScoringResult Build(Score scoreContract)
        {
            var scoringResult = new Garletor.LanguagePlatform.TranslationMemory.ScoringResult();
            // A null contract gives a fresh ScoringResult with default values instead of null, so
            // callers can read its properties without a null check.
            if (scoreContract == null)
            {
                return scoringResult;
            }
            scoringResult.AppliedPenalties = BuildAppliedPenalties(scoreContract.AppliedPenalties);
            scoringResult.BaseScore = scoreContract.BaseScore;
            scoringResult.IsStructureContextMatch = scoreContract.IsStructureContextMatch;
            scoringResult.MemoryTagsDeleted = scoreContract.MemoryTagsDeleted;
            scoringResult.ResolvedPlaceables = scoreContract.ResolvedPlaceables;
            scoringResult.TagMismatch = scoreContract.TagMismatch;
            scoringResult.TargetSegmentDiffers = scoreContract.TargetSegmentDiffers;
            scoringResult.EditDistance = BuildEditDistance(scoreContract.EditDistance);
            scoringResult.MatchingConcordanceRanges = BuildMatchingConcordanceRanges(scoreContract.MatchingConcordanceRanges);
            // TextContextMatch is parsed only when a name is present; a null or empty string
            // leaves the enum's default value. The parse is case-sensitive, so a name that differs
            // from a defined member only in letter case throws ArgumentException.
            if (!string.IsNullOrEmpty(scoreContract.TextContextMatch))
            {
                scoringResult.TextContextMatch = (Garletor.LanguagePlatform.TranslationMemory.TextContextMatch)System.Enum.Parse(
                   typeof(Garletor.LanguagePlatform.TranslationMemory.TextContextMatch),
                   scoreContract.TextContextMatch);
            }

            return scoringResult;
        }

        #region Private methods

        private List<Garletor.LanguagePlatform.TranslationMemory.AppliedPenalty> BuildAppliedPenalties(ICollection<Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.AppliedPenalty> penalties)
        {
            // A null input returns null, which keeps "no penalties sent" apart from an empty
            // collection; an empty collection gives an empty list.
            if (penalties == null)
            {
                return null;
            }

            var appliedPenalties = new List<Garletor.LanguagePlatform.TranslationMemory.AppliedPenalty>();
            foreach (var penalty in penalties)
            {
                // Each penalty's filter name and malus go through the constructor. Type is parsed
                // case-sensitively, so an unknown or null type string ends the whole Build call
                // with an exception.
                appliedPenalties.Add(
                    new Garletor.LanguagePlatform.TranslationMemory.AppliedPenalty(penalty.FilterName, penalty.Malus)
                    {
                        Type = (Garletor.LanguagePlatform.TranslationMemory.PenaltyType)System.Enum.Parse(typeof(Garletor.LanguagePlatform.TranslationMemory.PenaltyType), penalty.Type)
                    });
            }
            return appliedPenalties;
        }

        private Garletor.LanguagePlatform.Core.EditDistance.EditDistance BuildEditDistance(Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.EditDistance editDistanceData)
        {
            if (editDistanceData == null)
            {
                return null;
            }
            // The object counts and the overall distance are taken from the contract unchanged.
            // Items are then appended in contract order, which keeps the sequence of edit
            // operations.
            var editDistance = new Garletor.LanguagePlatform.Core.EditDistance.EditDistance(editDistanceData.SourceObjectCount, editDistanceData.TargetObjectCount, editDistanceData.Distance);
            foreach (var it in editDistanceData.Items)
            {
                // Operation and Resolution are parsed with ignoreCase set to true, unlike the
                // penalty and context-match enums, so a name in any letter case maps to the same
                // member.
                editDistance.Add(new Garletor.LanguagePlatform.Core.EditDistance.EditDistanceItem()
                {
                    Costs = it.Costs,
                    MoveSourceTarget = it.MoveSourceTarget,
                    MoveTargetSource = it.MoveTargetSource,
                    Operation = (Garletor.LanguagePlatform.Core.EditDistance.EditOperation)System.Enum.Parse(typeof(Garletor.LanguagePlatform.Core.EditDistance.EditOperation), it.Operation, true),
                    Resolution = (Garletor.LanguagePlatform.Core.EditDistance.EditDistanceResolution)System.Enum.Parse(typeof(Garletor.LanguagePlatform.Core.EditDistance.EditDistanceResolution), it.Resolution, true),
                    Source = it.Source,
                    Target = it.Target,
                });
            }
            return editDistance;
        }

        private List<Garletor.LanguagePlatform.Core.SegmentRange> BuildMatchingConcordanceRanges(ICollection<Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.SegmentRange> ranges)
        {
            if (ranges == null)
            {
                return null;
            }
            var matchingConcordanceRanges = new List<Garletor.LanguagePlatform.Core.SegmentRange>();
            foreach (var range in ranges)
            {
                // Each contract range becomes a new SegmentRange whose From and Into positions
                // copy Index and Position, so the result shares no position objects with the
                // contract.
                var range1 = new Garletor.LanguagePlatform.Core.SegmentRange()
                {
                    From = new Garletor.LanguagePlatform.Core.SegmentPosition(range.From.Index, range.From.Position),
                    Into = new Garletor.LanguagePlatform.Core.SegmentPosition(range.Into.Index, range.Into.Position)
                };
                matchingConcordanceRanges.Add(range1);
            }

            return matchingConcordanceRanges;
        }
        #endregion
    }
}
