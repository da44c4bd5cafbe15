using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Adds three fragment-match word counts to CountData; every operation here applies the base
    /// counts first, then the three extra fields the same way.
    /// </summary>
    public class CountDataExtended : CountData, ICountDataExtended
    {
        public CountDataExtended() : base()
        {
        }

        /// <summary>
        /// Parameter order here is segments, words, characters, while Increment and Decrement take
        /// characters, words, segments; keep call sites matching the method used.
        /// </summary>
        public CountDataExtended(int segments, int words, int characters, int placeables, int tags, int fragmentMatchRepairWords, int fragmentMatchFullRecallWords, int fragmentMatchPartialRecallWords) : base(segments, words, characters, placeables, tags)
        {
            FragmentMatchRepairWords = fragmentMatchRepairWords;
            FragmentMatchFullRecallWords = fragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords = fragmentMatchPartialRecallWords;
        }

        /// <summary>
        /// Copy constructor: base copies the standard counts, then the three fragment-match counts
        /// are taken from the source.
        /// </summary>
        public CountDataExtended(ICountDataExtended countDataExtended) : base(countDataExtended)
        {
            FragmentMatchRepairWords = countDataExtended.FragmentMatchRepairWords;
            FragmentMatchFullRecallWords = countDataExtended.FragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords = countDataExtended.FragmentMatchPartialRecallWords;
        }

        /// <summary>
        /// Gets or sets the repair words
        /// </summary>
        public int FragmentMatchRepairWords { get; set; }

        /// <summary>
        /// Gets or sets the Full Recall words
        /// </summary>
        public int FragmentMatchFullRecallWords { get; set; }

        /// <summary>
        /// Gets or sets the Partial Recall words
        /// </summary>
        public int FragmentMatchPartialRecallWords { get; set; }

        /// <summary>
        /// Resets all statistics to 0
        /// </summary>
        public void Reset()
        {
            // Both the base counts and the extra counts go to zero, so a reset object matches a
            // newly constructed one.
            base.Reset();

            FragmentMatchRepairWords = 0;
            FragmentMatchFullRecallWords = 0;
            FragmentMatchPartialRecallWords = 0;
        }

        /// <summary>
        /// Increments the statistics with the specified values
        /// </summary>        
        public void Increment(int characters, int words, int segments, int placeables, int tags, int fragmentMatchRepairWords, int fragmentMatchFullRecallWords, int fragmentMatchPartialRecallWords)
        {
            // Arguments are passed straight through in characters, words, segments, placeables,
            // tags order, the same order this method takes them in.
            base.Increment(characters, words, segments, placeables, tags);

            FragmentMatchRepairWords += fragmentMatchRepairWords;
            FragmentMatchFullRecallWords += fragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords += fragmentMatchPartialRecallWords;
        }

        /// <summary>
        /// Decrements the statistics with the specified values
        /// </summary>        
        public void Decrement(int characters, int words, int segments, int placeables, int tags, int fragmentMatchRepairWords, int fragmentMatchFullRecallWords, int fragmentMatchPartialRecallWords)
        {
            // No lower bound is checked; decrementing more than was added leaves negative counts.
            base.Decrement(characters, words, segments, placeables, tags);

            FragmentMatchRepairWords -= fragmentMatchRepairWords;
            FragmentMatchFullRecallWords -= fragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords -= fragmentMatchPartialRecallWords;
        }

        /// <summary>
        /// Increments the statistics with the specified <paramref name="countDataExtended"/> object
        /// </summary>
        /// <param name="countDataExtended"><see cref="CountDataExtended"/> object to use as the source for incrementing</param>
        public void Increment(ICountDataExtended countDataExtended)
        {
            // The source is read as an interface, so any ICountDataExtended can be added, not only
            // this class.
            base.Increment(countDataExtended);

            FragmentMatchRepairWords += countDataExtended.FragmentMatchRepairWords;
            FragmentMatchFullRecallWords += countDataExtended.FragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords += countDataExtended.FragmentMatchPartialRecallWords;
        }

        /// <summary>
        /// Decrements the statistics with the specified <paramref name="countDataExtended"/> object
        /// </summary>
        /// <param name="countDataExtended"><see cref="CountDataExtended"/> object to use as the source for decrementing</param>
        public void Decrement(ICountDataExtended countDataExtended)
        {
            base.Decrement(countDataExtended);

            FragmentMatchRepairWords -= countDataExtended.FragmentMatchRepairWords;
            FragmentMatchFullRecallWords -= countDataExtended.FragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords -= countDataExtended.FragmentMatchPartialRecallWords;
        }

        /// <summary>
        /// Assigns the contents of the CountDataExtended object to this object
        /// </summary>
        /// <param name="countDataExtended">CountDataExtended object to assign from</param>
        public void Assign(ICountDataExtended countDataExtended)
        {
            // Overwrites rather than adds: after Assign all eight counts equal the source.
            base.Assign(countDataExtended);

            FragmentMatchRepairWords = countDataExtended.FragmentMatchRepairWords;
            FragmentMatchFullRecallWords = countDataExtended.FragmentMatchFullRecallWords;
            FragmentMatchPartialRecallWords = countDataExtended.FragmentMatchPartialRecallWords;
        }
    }
}
