using System;
using System.Globalization;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
    internal class HitTerm : IHitTerm, IComparable<IHitTerm>
    {
        public ITermbase Termbase { get; set; }
        public IIndex SourceIndex { get; set; }
        public IIndex TargetIndex { get; set; }
        /// <summary>
        /// Source term
        /// </summary>
        public string Term { get; set; }
        public int TermId { get; set; }
        public int EntryId { get; set; }
        public int Score { get; set; }
        /// <summary>
        /// Matches a FilterSetting
        /// </summary>
        public bool MatchesFilter { get; set; }

        public int CompareTo(IHitTerm other)
        {
            // A missing (zero) score on both hits switches the pair to text order; a scored hit
            // sorts before an unscored one.
            if (this.Score == 0 && other.Score == 0)
            {
                //Revert to basic strcmp-like comparison in culture-sensitive way:
                var cultureInfo = CultureInfo.InvariantCulture;

                // GetSortKey throws on a null Term.
                var sortKey = cultureInfo.CompareInfo.GetSortKey(this.Term);
                var otherSortKey = cultureInfo.CompareInfo.GetSortKey(other.Term);

                return SortKey.Compare(sortKey, otherSortKey);
            }

            // Descending order: a higher score sorts first. With 80 and 95, other minus this gives
            // 15, so this (80) goes after the other (95).
            return other.Score - this.Score;
        }
    }
}
