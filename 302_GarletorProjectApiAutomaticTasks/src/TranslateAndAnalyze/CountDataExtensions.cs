/*
 * Copies character, word, segment, placeable and tag counts from received statistics records into
 * count-data objects. The overload for a sequence of document statistics resets its target, turns
 * each record's Value into a fresh Implementation.Statistics.CountData and adds it with Increment,
 * so the result is a sum over the records. The two fuzzy overloads pick, for each band, the
 * records whose FuzzyBand has the same minimum and maximum, and pass them to that summing
 * overload.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
    internal static class CountDataExtensions
    {
        /// <summary>
        /// Copy received data to countData
        /// </summary>
        public static void Assign(this ICountData countData, CountData receivedCountData)
        {
            // A null record returns at once and leaves the target's current values as they were;
            // it does not zero them.
            if (receivedCountData == null)
            {
                return;
            }

            countData.Characters = receivedCountData.Characters;
            countData.Words = receivedCountData.Words;
            countData.Segments = receivedCountData.Segments;
            countData.Placeables = receivedCountData.Placeables;
            countData.Tags = receivedCountData.Tags;
        }

        /// <summary>
        /// Assign interactive web response data to ICountData
        /// </summary>
        public static void Assign(this ICountData acountData, IEnumerable<DetailedDocumentStatistics> statistics)
        {
            // Resetting first makes a repeated call replace the totals instead of adding to them,
            // and a null sequence then leaves the reset values.
            acountData.Reset();
            if (statistics == null)
            {
                return;
            }

            foreach (var documentStatistics in statistics)
            {
                // For a null record, documentStatistics?.Value is null, which the copying Assign
                // skips, so the fresh object is added unchanged.
                var countData = new Implementation.Statistics.CountData();
                countData.Assign(documentStatistics?.Value);
                acountData.Increment(countData);
            }
        }

        /// <summary>
        /// Assign interactive web response data to IFuzzyCountData
        /// </summary>
        public static void Assign(this IFuzzyCountData[] fuzzyCounts, IEnumerable<DetailedDocumentStatistics> fuzzyDetailedStatistics)
        {
            // A null sequence returns before any band is touched, so these fuzzy counts keep their
            // old values and are not reset.
            if (fuzzyDetailedStatistics == null)
            {
                return;
            }

            // Comparing through ?. means a band with no Band and a record with no FuzzyBand match
            // each other (null equals null). For example, a band of 75 to 84 takes only records
            // with exactly 75 and 84. A record that matches no band is ignored.
            foreach (var countData in fuzzyCounts)
            {
                var statistics = fuzzyDetailedStatistics.Where(b => b.FuzzyBand?.MinimumMatchValue == countData.Band?.MinimumMatchValue &&
                                                                    b.FuzzyBand?.MaximumMatchValue == countData.Band?.MaximumMatchValue);

                // Each band goes through the reset-and-sum overload, so a band with no matching
                // records ends at its reset values.
                countData.Assign(statistics);
            }
        }

        /// <summary>
        /// Assign interactive web response data to IFuzzyCountDataExtended
        /// </summary>
        public static void Assign(this IFuzzyCountDataExtended[] fuzzyCounts, IEnumerable<DetailedDocumentStatistics> fuzzyDetailedStatistics)
        {
            if (fuzzyDetailedStatistics == null)
            {
                return;
            }

            // Same band matching and per-band reset as the IFuzzyCountData overload, applied to
            // the extended counts.
            foreach (var countData in fuzzyCounts)
            {
                var statistics = fuzzyDetailedStatistics.Where(b => b.FuzzyBand?.MinimumMatchValue == countData.Band?.MinimumMatchValue &&
                                                                    b.FuzzyBand?.MaximumMatchValue == countData.Band?.MaximumMatchValue);

                countData.Assign(statistics);
            }
        }

        /// <summary>
        /// Increments this count data with another CountData.
        /// </summary>
        public static void Increment(this ICountData countData, CountData receivedCountData)
        {
            // The received record is copied into a fresh object first, so a null record adds that
            // object's initial values.
            var data = new Implementation.Statistics.CountData();
            data.Assign(receivedCountData);

            countData.Increment(data);
        }
    }
}
