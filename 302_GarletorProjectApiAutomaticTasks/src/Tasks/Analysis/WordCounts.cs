using System.Linq;
using Garletor.ProjectApi.AutomaticTasks.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// The analysis counts of a task or file: one count for each match category and one for each
    /// fuzzy band of the project (TM fuzzy matches and internal fuzzy matches). The total is the sum
    /// of all categories.
    /// </summary>
    public class WordCounts
    {
        public WordCounts(IAnalysisBand[] bands)
        {
            bands = bands ?? new IAnalysisBand[0];
            Fuzzy = bands.Select(band => new FuzzyCountDataExtended(band)).ToArray();
            InternalFuzzy = bands.Select(band => new FuzzyCountDataExtended(band)).ToArray();
        }

        public CountDataExtended Perfect { get; } = new CountDataExtended();

        public CountDataExtended InContextExact { get; } = new CountDataExtended();

        public CountDataExtended Exact { get; } = new CountDataExtended();

        public CountDataExtended Locked { get; } = new CountDataExtended();

        public CountDataExtended New { get; } = new CountDataExtended();

        public CountDataExtended InternalRepetitions { get; } = new CountDataExtended();

        public CountDataExtended CrossFileRepetitions { get; } = new CountDataExtended();

        public FuzzyCountDataExtended[] Fuzzy { get; }

        public FuzzyCountDataExtended[] InternalFuzzy { get; }

        public CountDataExtended Total
        {
            get
            {
                var total = new CountDataExtended();
                foreach (var countData in Categories())
                {
                    total.Increment(countData);
                }
                return total;
            }
        }

        public void Reset()
        {
            foreach (var countData in Categories())
            {
                countData.Reset();
            }
        }

        /// <summary>
        /// Adds the counts of <paramref name="other"/>, category by category and band by band.
        /// </summary>
        public void Increment(WordCounts other)
        {
            var mine = Categories().ToArray();
            var theirs = other.Categories().ToArray();
            for (int i = 0; i < mine.Length && i < theirs.Length; i++)
            {
                mine[i].Increment(theirs[i]);
            }
        }

        private CountDataExtended[] Categories()
        {
            return new[] { Perfect, InContextExact, Exact, Locked, New, InternalRepetitions, CrossFileRepetitions }
                .Concat(Fuzzy).Concat(InternalFuzzy).ToArray();
        }
    }
}
