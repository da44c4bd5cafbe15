namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// A fuzzy match band: from its minimum match value up to one below the next band's minimum,
    /// the highest band going up to 99.
    /// </summary>
    public class AnalysisBand : IAnalysisBand
    {
        public AnalysisBand(int minimumMatchValue, int maximumMatchValue)
        {
            MinimumMatchValue = minimumMatchValue;
            MaximumMatchValue = maximumMatchValue;
        }

        public int MinimumMatchValue { get; private set; }

        public int MaximumMatchValue { get; private set; }

        /// <summary>
        /// The band as its captions show it, e.g. "75% - 84%".
        /// </summary>
        public override string ToString()
        {
            return $"{MinimumMatchValue}% - {MaximumMatchValue}%";
        }

        /// <summary>
        /// The bands that begin at the given minimum values, in ascending order.
        /// </summary>
        public static IAnalysisBand[] FromMinimumValues(System.Collections.Generic.IEnumerable<int> minimumMatchValues)
        {
            int[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(minimumMatchValues, v => v));
            IAnalysisBand[] bands = new IAnalysisBand[sorted.Length];
            for (int i = 0; i < sorted.Length; i++)
            {
                bands[i] = new AnalysisBand(sorted[i], i + 1 < sorted.Length ? sorted[i + 1] - 1 : 99);
            }
            return bands;
        }
    }
}
