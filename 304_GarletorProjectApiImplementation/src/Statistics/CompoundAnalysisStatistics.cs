/*
 * Adds up several analyses on each read: every category getter returns a new standalone count, so
 * changing it writes nothing back, while Reset, UpdateAll and UpdateWordCountOnly are passed on to
 * each analysis in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// The sum of several analyses (a project's language directions, the files selected): each category and each
    /// fuzzy band of the first analysis added up over all. A status is the analyses' common one, else partial.
    /// </summary>
    public class CompoundAnalysisStatistics : IAnalysisStatistics
    {
        private readonly List<IAnalysisStatistics> _statistics;

        public CompoundAnalysisStatistics(IEnumerable<IAnalysisStatistics> statistics)
        {
            // Copies the sequence once, so the set of analyses is fixed at construction, though
            // each analysis is still read live.
            _statistics = statistics.ToList();
        }

        public ICountData Perfect => Sum(s => s.Perfect);

        public ICountData InContextExact => Sum(s => s.InContextExact);

        public ICountData Exact => Sum(s => s.Exact);

        public ICountData Locked => Sum(s => s.Locked);

        public ICountData New => Sum(s => s.New);

        public ICountData Repetitions => Sum(s => s.Repetitions);

        public ICountData Total => Sum(s => s.Total);

        /// <summary>
        /// Bands come from the first analysis; band i sums only the analyses that have an i-th
        /// band, and any bands an analysis has beyond the first one's are ignored. No analyses
        /// gives an empty array.
        /// </summary>
        public IFuzzyCountData[] Fuzzy => (_statistics.FirstOrDefault()?.Fuzzy ?? new IFuzzyCountData[0]).Select((band, index) =>
        {
            var sum = new CompoundFuzzyCountData(band.Band);
            foreach (var statistics in _statistics.Where(s => s.Fuzzy.Length > index))
            {
                sum.Increment(statistics.Fuzzy[index]);
            }
            return (IFuzzyCountData)sum;
        }).ToArray();

        public ValueStatus AnalysisStatus => CommonStatus(_statistics.Select(s => s.AnalysisStatus));

        public ValueStatus WordCountStatus => CommonStatus(_statistics.Select(s => s.WordCountStatus));

        public void Reset() => _statistics.ForEach(s => s.Reset());

        public void UpdateAll() => _statistics.ForEach(s => s.UpdateAll());

        public void UpdateWordCountOnly() => _statistics.ForEach(s => s.UpdateWordCountOnly());

        private ICountData Sum(Func<IAnalysisStatistics, ICountData> category)
        {
            var sum = new CountData();
            _statistics.ForEach(s => sum.Increment(category(s)));
            return sum;
        }

        public static ValueStatus CommonStatus(IEnumerable<ValueStatus> statuses)
        {
            var distinct = statuses.Distinct().ToList();
            // No statuses give None, one distinct status is returned as is, and any mix gives
            // Partial; e.g. Complete, Complete, None gives Partial.
            return distinct.Count == 0 ? ValueStatus.None : distinct.Count == 1 ? distinct[0] : ValueStatus.Partial;
        }
    }
}
