/*
 * Groups per-segment source counts into keyed buckets of DocumentStatisticsData. UpdateResults
 * stores its input in a field that the private key and mapping methods read. It then builds a
 * string key from the requested dimensions plus an optional analysis-band suffix, adds the counts
 * to the running total, and either increments the matching bucket or creates a new one.
 * Translation origins are reduced to a small set of category names, following auto-propagated
 * chains back to an earlier origin. Concurrent calls on one instance would overwrite each other's
 * shared input.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.LanguagePlatform.TranslationMemory;

using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    internal class StatisticsComputerHelper : IStatisticsComputerHelper
    {
        /// <summary>
        /// This field is set at the start of every UpdateResults call, and the helper methods read
        /// its flags, so they only work after that assignment.
        /// </summary>
        private UpdateResultsInput _input;
        public void UpdateResults(UpdateResultsInput updateResultsInput)
        {
            _input = updateResultsInput;

            // Copying the dimensions into a set drops duplicates, so each dimension adds to the
            // key only once.
            var dimensions = new HashSet<DocumentStatisticsDimensions>();
            foreach (var dimension in updateResultsInput.Dimensions)
                dimensions.Add(dimension);

            // A null key means the origin mapping rejected the segment. In all-matching-bands
            // mode, segments with a null or empty key are skipped before any counting.
            var key = GeneratePrimaryKey(dimensions, updateResultsInput.Values);
            if (string.IsNullOrEmpty(key) && updateResultsInput.CalculateFuzzyForAllMatchingBands)
                return;

            var wordCount = updateResultsInput.SourceCounts;
            // The grand total counts every segment that gets past the filter, whether it joins an
            // existing bucket or starts a new one.
            updateResultsInput.CountData.Increment(wordCount.Characters, wordCount.Words, wordCount.Segments, wordCount.Placeables, wordCount.Tags);

            var analysisBandsKey = GetAnalysisBandsKey(updateResultsInput.Values);
            // The key is the dimension values run together, plus the band when there is one. For
            // example, a confirmation level and TM origin with an 85% match in a 75–94 band gives
            // "<level>tmFuzzyMatch_75_94".
            if (updateResultsInput.Results.ContainsKey(key))
            {
                var documentStatisticsData = updateResultsInput.Results[key];
                documentStatisticsData.Value.Increment(wordCount.Characters, wordCount.Words, wordCount.Segments, wordCount.Placeables, wordCount.Tags);
                if (!string.IsNullOrEmpty(analysisBandsKey))
                {
                    // The band key has the form min_max, so parts 0 and 1 are the bounds. The band
                    // is part of the key, so resetting it here gives the same band the bucket
                    // already holds.
                    var bands = analysisBandsKey.Split('_');
                    documentStatisticsData.AnalysisBand = new AnalysisBand(int.Parse(bands[0]), int.Parse(bands[1]));
                }
            }
            else
            {
                var documentStatisticsData = UpdateDocumentStatisticsData(updateResultsInput, analysisBandsKey, dimensions);
                updateResultsInput.Results.Add(key, documentStatisticsData);
            }
        }
        /// <summary>
        /// Appends the value of each dimension in set order with no separator, then appends
        /// "_min_max" when the segment falls in a band. It returns null as soon as the origin
        /// mapping rejects the segment, so no partial key is returned.
        /// </summary>
        private string GeneratePrimaryKey(HashSet<DocumentStatisticsDimensions> dimensions, DimensionValues values)
        {
            var builder = new StringBuilder();
            foreach (DocumentStatisticsDimensions dimension in dimensions)
            {
                switch (dimension)
                {
                    case DocumentStatisticsDimensions.ConfirmationLevel:
                        builder.Append(values.ConfirmationLevel.ToString());
                        break;
                    case DocumentStatisticsDimensions.Locked:
                        builder.Append(values.IsLocked.ToString());
                        break;
                    case DocumentStatisticsDimensions.TranslationOrigin:
                        var origin = MapBcmTranslationOriginToDataModel(values);
                        if (origin == null) return null;
                        builder.Append(origin);
                        break;
                }
            }

            var analysisBandsKey = GetAnalysisBandsKey(values);
            if (!string.IsNullOrEmpty(analysisBandsKey))
                builder.Append("_" + analysisBandsKey);

            return builder.ToString();
        }
        /// <summary>
        /// Returns "min_max" for the first band whose inclusive range contains the match percent,
        /// or an empty string otherwise. Unless CalculateFuzzyAlways is set, only matches from 1 to
        /// 99% qualify, and only for TM origins or when all matching bands are requested. For
        /// example, an 85% TM match with bands 75–84 and 85–94 gives "85_94".
        /// </summary>
        private string GetAnalysisBandsKey(DimensionValues dimensionValues)
        {
            var matchPercent = dimensionValues.TranslationOrigin?.MatchPercent;

            var origin = dimensionValues.TranslationOrigin?.OriginType;
            if (!_input.CalculateFuzzyAlways)
            {
                var isTmOrAllBands = origin == "tm" || _input.CalculateFuzzyForAllMatchingBands;
                if (!matchPercent.HasValue || !isTmOrAllBands || matchPercent == 0 || matchPercent == 100
                    || dimensionValues.AnalysisBands == null)
                    return string.Empty;
            }


            if (dimensionValues.AnalysisBands == null)
                return string.Empty;


            // Auto-aligned 100% matches get a fixed "100_100" key whatever the band list holds.
            // This line is reached only with CalculateFuzzyAlways, since otherwise a 100% match
            // returns earlier.
            if (origin == "auto-aligned" && dimensionValues.TranslationOrigin?.MatchPercent == 100)
                return "100_100";


            foreach (var band in dimensionValues.AnalysisBands)
            {
                if (band.MaximumMatchValue >= matchPercent && band.MinimumMatchValue <= matchPercent)
                {
                    return $"{band.MinimumMatchValue}_{band.MaximumMatchValue}";
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// In all-matching-bands mode without CalculateFuzzyAlways, only interactive segments are
        /// kept. These are classified by their origin before adaptation when that origin has a
        /// type. Other origins, or an empty earlier type, return null, which drops the segment.
        /// </summary>
        private string MapBcmTranslationOriginToDataModel(DimensionValues values)
        {
            var mainOrigin = values.TranslationOrigin?.OriginType;
            if (_input.CalculateFuzzyForAllMatchingBands && !_input.CalculateFuzzyAlways)
            {
                if (mainOrigin != "interactive")
                    return null;

                mainOrigin = values.TranslationOrigin?.OriginBeforeAdaptation?.OriginType ?? mainOrigin;
                if (string.IsNullOrEmpty(mainOrigin))
                    return null;
            }

            return GetTranslationOriginMapping(values, mainOrigin);
        }
        private string GetTranslationOriginMapping(DimensionValues values, string originType)
        {
            // Auto-propagated chains are resolved first, so a propagated TM match is classified as
            // a TM match.
            originType = CheckAutoPropagated(values, originType);

            switch (originType)
            {
                case "interactive":
                    // Interactive segments count as new when their confirmation level is
                    // unspecified or when all matching bands are being computed.
                    return values.ConfirmationLevel == ConfirmationLevel.Unspecified || _input.CalculateFuzzyForAllMatchingBands ? "new" : "interactive";
                case "ContextTM":
                case "document-match":
                    return "document-match";
                case "Alignment":
                case "automatic-translation":
                case "auto-propagated":
                case "auto-aligned":
                    return "automatedTranslation";
                case "MachineTranslation":
                case "mt":
                    return "machineTranslation";
                case "tm":
                    // A 100% TM match is a context match when both source and target context
                    // match, and an exact match otherwise. Matches from 1 to 99% are fuzzy, and
                    // anything else falls through to new.
                    if (values.TranslationOrigin.MatchPercent == 100)
                        return (values.TranslationOrigin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTargetMatch) ? "tmContextMatch" : "tmExactMatch";
                    else if (values.TranslationOrigin.MatchPercent > 0)
                        return "tmFuzzyMatch";

                    return "new";
                case "not-translated":
                case "unknown":
                    return "new";
                case "Retrofit":
                    return "automatedTranslation";
                case "AdaptiveMachineTranslation":
                case "amt":
                    return "adaptiveMachineTranslation";
                case "nmt":
                    return "neuralMachineTranslation";
                default:
                    return "new";
            }
        }
        /// <summary>
        /// Walks back through OriginBeforeAdaptation while the current origin is auto-propagated
        /// and returns the first earlier type found. An earlier origin with an empty type yields
        /// "auto-propagated" and ends the walk. If the chain ends in null, the last type found is
        /// kept. When the starting origin isn't auto-propagated, originType comes back unchanged.
        /// </summary>
        private string CheckAutoPropagated(DimensionValues values, string originType)
        {
            var origin = values.TranslationOrigin;
            while (origin != null && !string.IsNullOrEmpty(origin.OriginType) && origin.OriginType == "auto-propagated")
            {
                origin = origin.OriginBeforeAdaptation;
                if (origin == null) break;
                originType = string.IsNullOrEmpty(origin.OriginType) ? "auto-propagated" : origin.OriginType;
            };

            return originType;
        }
        /// <summary>
        /// Creates a bucket seeded with this segment's counts and sets its band from the min_max
        /// key. It copies only the values of the dimensions in use, so the others keep their
        /// defaults, such as Locked false and a null origin.
        /// </summary>
        private DocumentStatisticsData UpdateDocumentStatisticsData(UpdateResultsInput updateResultsInput, string analysisBandKey, HashSet<DocumentStatisticsDimensions> hashes)
        {
            var data = new DocumentStatisticsData
            {
                Value = new CountData(),
                Locked = false
            };
            var wordCount = updateResultsInput.SourceCounts;
            data.Value.Increment(wordCount.Characters, wordCount.Words, wordCount.Segments, wordCount.Placeables, wordCount.Tags);
            if (!string.IsNullOrEmpty(analysisBandKey))
            {
                var bands = analysisBandKey.Split('_');
                data.AnalysisBand = new AnalysisBand(int.Parse(bands[0]), int.Parse(bands[1]));
            }

            foreach (var dimension in hashes)
            {
                switch (dimension)
                {
                    case DocumentStatisticsDimensions.ConfirmationLevel:
                        data.ConfirmationLevel = updateResultsInput.Values.ConfirmationLevel;
                        break;
                    case DocumentStatisticsDimensions.Locked:
                        data.Locked = updateResultsInput.Values.IsLocked;
                        break;
                    case DocumentStatisticsDimensions.TranslationOrigin:
                        data.TranslationOrigin = MapBcmTranslationOriginToDataModel(updateResultsInput.Values);
                        break;
                }
            }
            return data;
        }
    }
}
