namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Counts of some segments of a file: how many segments, words, characters, placeables and tags they hold.
    /// </summary>
    public class CountData
    {
        public int Segments { get; set; }

        public int Words { get; set; }

        public int Characters { get; set; }

        public int Placeables { get; set; }

        public int Tags { get; set; }

        /// <summary>
        /// Adds the counts of the other (none when it is null).
        /// </summary>
        public void Increment(CountData other)
        {
            if (other == null)
            {
                return;
            }
            Segments += other.Segments;
            Words += other.Words;
            Characters += other.Characters;
            Placeables += other.Placeables;
            Tags += other.Tags;
        }

        /// <summary>
        /// Adds one segment with the given counts.
        /// </summary>
        public void Increment(int words, int characters, int placeables, int tags)
        {
            Segments++;
            Words += words;
            Characters += characters;
            Placeables += placeables;
            Tags += tags;
        }
    }
}
