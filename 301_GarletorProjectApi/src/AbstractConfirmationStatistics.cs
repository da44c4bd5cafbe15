/*
 * Derives a combined confirmation level and a completion percentage from per-level counts,
 * measured in segments or in words; subclasses supply the counts through the indexer and Total.
 * Each public level or percent getter checks a cached flag. If the flag is clear, it builds a
 * level-to-count dictionary with GetLevelsDictionary and passes it, with the matching total, to
 * Compute, which stores both results. The two segment getters share one flag, as do the two word
 * getters, so reading one of a pair fills the other too. Assign and Increment change the counts
 * but leave the flags set, so cached results stay until Update runs.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    public abstract class AbstractConfirmationStatistics : IConfirmationStatistics
    {
        /// <summary>
        /// Set only by Compute and cleared only by Update; while true, the segment getters return
        /// the stored level and percent without recomputing.
        /// </summary>
        private bool _combinedLevelBySegmentsComputed;
        private bool _combinedLevelByWordsComputed;
        private CombinedConfirmationLevel _lazyCombinedConfirmationLevelBySegments;
        private CombinedConfirmationLevel _lazyCombinedConfirmationLevelByWords;
        /// <summary>
        /// Starts at -1 until Compute first fills it, and Compute can store -1 again when Percent
        /// gets a zero total.
        /// </summary>
        private int _percentCompleteBySegments = -1;
        private int _percentCompleteByWords = -1;

        /// <summary>
        /// Must return a count object for each of the seven levels, because GetLevelsDictionary,
        /// Assign and Increment read all of them.
        /// </summary>
        public abstract ICountData this[ConfirmationLevel confirmationLevel] { get; }
        public abstract ICountData Total { get; }
        public abstract ValueStatus Status { get; }
        public abstract bool CanUpdate { get; }

        protected AbstractConfirmationStatistics()
        {
        }

        /// <summary>
        /// Copies other's counts into this instance level by level through ICountData.Assign;
        /// cached results are not cleared, so call Update before reading the combined properties.
        /// </summary>
        public virtual void Assign(IConfirmationStatistics other)
        {
            this[ConfirmationLevel.Unspecified].Assign(other[ConfirmationLevel.Unspecified]);
            this[ConfirmationLevel.Translated].Assign(other[ConfirmationLevel.Translated]);
            this[ConfirmationLevel.RejectedTranslation].Assign(other[ConfirmationLevel.RejectedTranslation]);
            this[ConfirmationLevel.RejectedSignOff].Assign(other[ConfirmationLevel.RejectedSignOff]);
            this[ConfirmationLevel.Draft].Assign(other[ConfirmationLevel.Draft]);
            this[ConfirmationLevel.ApprovedTranslation].Assign(other[ConfirmationLevel.ApprovedTranslation]);
            this[ConfirmationLevel.ApprovedSignOff].Assign(other[ConfirmationLevel.ApprovedSignOff]);
        }

        /// <summary>
        /// Clears only the two flags, so the next read of any level or percent property recomputes
        /// from the current counts; an override that skips this base call leaves old results in
        /// place.
        /// </summary>
        public virtual void Update()
        {
            _combinedLevelBySegmentsComputed = false;
            _combinedLevelByWordsComputed = false;
        }

        /// <summary>
        /// Segment-based result; it shares its flag and computation with PercentCompleteBySegments.
        /// </summary>
        public CombinedConfirmationLevel CombinedConfirmationLevel 
        {
            get
            {
                if (!_combinedLevelBySegmentsComputed)
                {
                    var levels = GetLevelsDictionary(true);
                    Compute(levels, Total.Segments, true);
                }
                return _lazyCombinedConfirmationLevelBySegments;
            }
        }

        public CombinedConfirmationLevel CombinedConfirmationLevelByWords 
        {
            get
            {
                if (!_combinedLevelByWordsComputed)
                {
                    var levels = GetLevelsDictionary(false);
                    Compute(levels, Total.Words, false);
                }
                return _lazyCombinedConfirmationLevelByWords;
            }
        }

        public int PercentCompleteBySegments
        {
            get
            {
                if (!_combinedLevelBySegmentsComputed)
                {
                    var levels = GetLevelsDictionary(true);
                    Compute(levels, Total.Segments, true);
                }
                return _percentCompleteBySegments;
            }
        }

        public int PercentCompleteByWords
        {
            get
            {
                if (!_combinedLevelByWordsComputed)
                {
                    var levels = GetLevelsDictionary(false);
                    Compute(levels, Total.Words, false);
                }
                return _percentCompleteByWords;
            }
        }

        /// <summary>
        /// Adds other's counts to this instance's for each of the seven levels; like Assign, it
        /// leaves the flags set.
        /// </summary>
        public void Increment(IConfirmationStatistics other)
        {
            this[ConfirmationLevel.Unspecified].Increment(other[ConfirmationLevel.Unspecified]);
            this[ConfirmationLevel.Translated].Increment(other[ConfirmationLevel.Translated]);
            this[ConfirmationLevel.RejectedTranslation].Increment(other[ConfirmationLevel.RejectedTranslation]);
            this[ConfirmationLevel.RejectedSignOff].Increment(other[ConfirmationLevel.RejectedSignOff]);
            this[ConfirmationLevel.Draft].Increment(other[ConfirmationLevel.Draft]);
            this[ConfirmationLevel.ApprovedTranslation].Increment(other[ConfirmationLevel.ApprovedTranslation]);
            this[ConfirmationLevel.ApprovedSignOff].Increment(other[ConfirmationLevel.ApprovedSignOff]);
        }

        /// <summary>
        /// Tests the counts in a fixed order, and the first matching branch wins. Later branches
        /// therefore rely on earlier ones having failed: every branch after the second knows
        /// Unspecified and Draft are zero. The bool picks which cached pair receives the result.
        /// </summary>
        private void Compute(Dictionary<ConfirmationLevel, int> levels, int total, bool setCombinedLevelBySegments)
        {
            CombinedConfirmationLevel combinedLevel;
            int percentCompleteResult;
            // All counts unspecified gives level Unspecified at 0%, and so does total 0 with
            // Unspecified 0.
            if (total == levels[ConfirmationLevel.Unspecified])
            {
                combinedLevel = CombinedConfirmationLevel.Unspecified;
                percentCompleteResult = 0;
            }
            else if (levels[ConfirmationLevel.Unspecified] > 0 || levels[ConfirmationLevel.Draft] > 0)
            {
                combinedLevel = CombinedConfirmationLevel.InTranslation;
                // Example: total 20, Unspecified 2 and Draft 3 give floor(100*15/20) = 75.
                percentCompleteResult = Percent(total - (levels[ConfirmationLevel.Unspecified] + levels[ConfirmationLevel.Draft]), total);
            }
            else if (levels[ConfirmationLevel.Translated] == total)
            {
                combinedLevel = CombinedConfirmationLevel.Translated;
                percentCompleteResult = 100;
            }
            else if (levels[ConfirmationLevel.Translated] > 0)
            {
                combinedLevel = CombinedConfirmationLevel.InReview;
                // Unspecified and Draft are zero here, so this is total minus Translated; total 8
                // with Translated 3 gives floor(62.5) = 62.
                percentCompleteResult = Percent(total - (levels[ConfirmationLevel.Unspecified] + levels[ConfirmationLevel.Draft] + levels[ConfirmationLevel.Translated]), total);
            }
            else if (levels[ConfirmationLevel.Unspecified] == 0 && levels[ConfirmationLevel.Draft] == 0 && levels[ConfirmationLevel.Translated] == 0 && levels[ConfirmationLevel.RejectedTranslation] > 0)
            {
                // This check comes before any approved check, so total 10 with RejectedTranslation
                // 2 and ApprovedTranslation 8 yields RejectedTranslation; both rejected kinds
                // count, giving 20.
                combinedLevel = CombinedConfirmationLevel.RejectedTranslation;
                percentCompleteResult = Percent(levels[ConfirmationLevel.RejectedTranslation] + levels[ConfirmationLevel.RejectedSignOff], total);
            }
            else if (levels[ConfirmationLevel.ApprovedTranslation] == total)
            {
                combinedLevel = CombinedConfirmationLevel.ApprovedTranslation;
                percentCompleteResult = 100;
            }
            else if (levels[ConfirmationLevel.ApprovedTranslation] > 0)
            {
                combinedLevel = CombinedConfirmationLevel.InSignOff;
                // Example: total 10, ApprovedTranslation 6, ApprovedSignOff 4 gives InSignOff at
                // 40.
                percentCompleteResult = Percent(total - levels[ConfirmationLevel.ApprovedTranslation], total);
            }
            else if (levels[ConfirmationLevel.RejectedSignOff] > 0)
            {
                combinedLevel = CombinedConfirmationLevel.RejectedSignOff;
                // Example: total 10, RejectedSignOff 3 and ApprovedSignOff 7 give 30.
                percentCompleteResult = Percent(levels[ConfirmationLevel.RejectedSignOff], total);
            }
            else if (levels[ConfirmationLevel.ApprovedSignOff] == total)
            {
                combinedLevel = CombinedConfirmationLevel.ApprovedSignOff;
                percentCompleteResult = 100;
            }
            else
            {
                // Reached when no branch matches, for example total 10 with ApprovedSignOff 8 and
                // every other count 0; the message lists all counts and the total.
                throw new InvalidOperationException(string.Format("Unexpected combination of confirmation levels: Unspecified={0}, Draft={1}, Translated={2}, ApprovedTranslation={3}, RejectedTranslation={4}, ApprovedSignOff={5}, RejectedSignOff={6}, Total={7}", levels[ConfirmationLevel.Unspecified], levels[ConfirmationLevel.Draft], levels[ConfirmationLevel.Translated], levels[ConfirmationLevel.ApprovedTranslation], levels[ConfirmationLevel.RejectedTranslation], levels[ConfirmationLevel.ApprovedSignOff], levels[ConfirmationLevel.RejectedSignOff], total));
            }
            // Writes the level, the flag and the percent for the chosen measure together, so both
            // getters of that pair read one result.
            if (setCombinedLevelBySegments)
            {
                _lazyCombinedConfirmationLevelBySegments = combinedLevel;
                _combinedLevelBySegmentsComputed = true;
                _percentCompleteBySegments = percentCompleteResult;
            }
            else
            {
                _lazyCombinedConfirmationLevelByWords = combinedLevel;
                _combinedLevelByWordsComputed = true;
                _percentCompleteByWords = percentCompleteResult;
            }
        }

        /// <summary>
        /// Compute looks up all seven keys, so each must be added here or the lookup throws
        /// KeyNotFoundException; the bool chooses Segments or Words from each level's counts.
        /// </summary>
        private Dictionary<ConfirmationLevel, int> GetLevelsDictionary(bool isSegments)
        {
            var levelsDictionary = new Dictionary<ConfirmationLevel, int>();
            if (isSegments)
            {
                levelsDictionary.Add(ConfirmationLevel.Unspecified, this[ConfirmationLevel.Unspecified].Segments);
                levelsDictionary.Add(ConfirmationLevel.Draft, this[ConfirmationLevel.Draft].Segments);
                levelsDictionary.Add(ConfirmationLevel.Translated, this[ConfirmationLevel.Translated].Segments);
                levelsDictionary.Add(ConfirmationLevel.ApprovedTranslation, this[ConfirmationLevel.ApprovedTranslation].Segments);
                levelsDictionary.Add(ConfirmationLevel.RejectedTranslation, this[ConfirmationLevel.RejectedTranslation].Segments);
                levelsDictionary.Add(ConfirmationLevel.ApprovedSignOff, this[ConfirmationLevel.ApprovedSignOff].Segments);
                levelsDictionary.Add(ConfirmationLevel.RejectedSignOff, this[ConfirmationLevel.RejectedSignOff].Segments);
            }
            else
            {
                levelsDictionary.Add(ConfirmationLevel.Unspecified, this[ConfirmationLevel.Unspecified].Words);
                levelsDictionary.Add(ConfirmationLevel.Draft, this[ConfirmationLevel.Draft].Words);
                levelsDictionary.Add(ConfirmationLevel.Translated, this[ConfirmationLevel.Translated].Words);
                levelsDictionary.Add(ConfirmationLevel.ApprovedTranslation, this[ConfirmationLevel.ApprovedTranslation].Words);
                levelsDictionary.Add(ConfirmationLevel.RejectedTranslation, this[ConfirmationLevel.RejectedTranslation].Words);
                levelsDictionary.Add(ConfirmationLevel.ApprovedSignOff, this[ConfirmationLevel.ApprovedSignOff].Words);
                levelsDictionary.Add(ConfirmationLevel.RejectedSignOff, this[ConfirmationLevel.RejectedSignOff].Words);
            }
            return levelsDictionary;
        }

        /// <summary>
        /// Floors 100*value/total in double arithmetic, so 1 of 3 gives 33 and the multiplication
        /// cannot overflow int; a zero total returns -1 instead of dividing.
        /// </summary>
        private int Percent(int value, int total)
        {
            var result = -1;
            if (total != 0)
            {
                result = Convert.ToInt32(Math.Floor(100d * value / total));
            }
            return result;
        }
    }
}
