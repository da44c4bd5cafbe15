using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// The counts of an analysis, one for each category a segment can fall into: new, exact,
    /// in-context exact, perfect, locked, repetitions within the file and across files, and one for
    /// each fuzzy band, for matches from the translation memories and for matches within the
    /// analysed files themselves. <see cref="Total"/> is the sum of them all.
    /// </summary>
    public class WordCounts
    {
        private readonly IAnalysisBand[] _bands;

        public WordCounts(IAnalysisBand[] bands)
        {
            _bands = bands ?? new IAnalysisBand[0];
            New = new BandCountData(null);
            Exact = new BandCountData(null);
            InContextExact = new BandCountData(null);
            Perfect = new BandCountData(null);
            Locked = new BandCountData(null);
            InternalRepetitions = new BandCountData(null);
            CrossFileRepetitions = new BandCountData(null);
            Fuzzy = _bands.Select(b => (IFuzzyCountDataExtended)new BandCountData(b)).ToArray();
            InternalFuzzy = _bands.Select(b => (IFuzzyCountDataExtended)new BandCountData(b)).ToArray();
        }

        public IAnalysisBand[] AnalysisBands
        {
            get { return _bands; }
        }

        public ICountDataExtended New { get; private set; }

        public ICountDataExtended Exact { get; private set; }

        public ICountDataExtended InContextExact { get; private set; }

        public ICountDataExtended Perfect { get; private set; }

        public ICountDataExtended Locked { get; private set; }

        public ICountDataExtended InternalRepetitions { get; private set; }

        public ICountDataExtended CrossFileRepetitions { get; private set; }

        /// <summary>
        /// Matches from the translation memories, one for each band.
        /// </summary>
        public IFuzzyCountDataExtended[] Fuzzy { get; private set; }

        /// <summary>
        /// Matches with segments earlier in the analysed files, one for each band.
        /// </summary>
        public IFuzzyCountDataExtended[] InternalFuzzy { get; private set; }

        /// <summary>
        /// All categories added up, worked out anew on each read.
        /// </summary>
        public ICountDataExtended Total
        {
            get
            {
                BandCountData total = new BandCountData(null);
                foreach (ICountDataExtended category in Categories())
                {
                    total.Increment(category);
                }
                return total;
            }
        }

        public void Reset()
        {
            foreach (ICountDataExtended category in Categories())
            {
                category.Reset();
            }
        }

        /// <summary>
        /// Adds the counts of each category of <paramref name="other"/>, which has the same bands.
        /// </summary>
        public void Increment(WordCounts other)
        {
            ICountDataExtended[] mine = Categories().ToArray();
            ICountDataExtended[] theirs = other.Categories().ToArray();
            for (int i = 0; i < mine.Length && i < theirs.Length; i++)
            {
                mine[i].Increment(theirs[i]);
            }
        }

        private IEnumerable<ICountDataExtended> Categories()
        {
            return new[] { New, Exact, InContextExact, Perfect, Locked, InternalRepetitions, CrossFileRepetitions }
                .Concat(Fuzzy)
                .Concat(InternalFuzzy);
        }

        /// <summary>
        /// The counts of one category, with the words that fragment matches repaired or recalled.
        /// </summary>
        private class BandCountData : CountData, IFuzzyCountDataExtended
        {
            public BandCountData(IAnalysisBand band)
            {
                Band = band;
            }

            public IAnalysisBand Band { get; private set; }

            public int FragmentMatchRepairWords { get; set; }

            public int FragmentMatchFullRecallWords { get; set; }

            public int FragmentMatchPartialRecallWords { get; set; }

            public new void Reset()
            {
                base.Reset();
                FragmentMatchRepairWords = FragmentMatchFullRecallWords = FragmentMatchPartialRecallWords = 0;
            }

            public void Increment(ICountDataExtended other)
            {
                base.Increment(other);
                FragmentMatchRepairWords += other.FragmentMatchRepairWords;
                FragmentMatchFullRecallWords += other.FragmentMatchFullRecallWords;
                FragmentMatchPartialRecallWords += other.FragmentMatchPartialRecallWords;
            }

            public void Decrement(ICountDataExtended other)
            {
                base.Decrement(other);
                FragmentMatchRepairWords -= other.FragmentMatchRepairWords;
                FragmentMatchFullRecallWords -= other.FragmentMatchFullRecallWords;
                FragmentMatchPartialRecallWords -= other.FragmentMatchPartialRecallWords;
            }

            public void Assign(ICountDataExtended other)
            {
                base.Assign(other);
                FragmentMatchRepairWords = other.FragmentMatchRepairWords;
                FragmentMatchFullRecallWords = other.FragmentMatchFullRecallWords;
                FragmentMatchPartialRecallWords = other.FragmentMatchPartialRecallWords;
            }
        }
    }
}
