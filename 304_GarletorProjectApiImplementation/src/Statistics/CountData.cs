/*
 * Holds five counts whose properties read and write an XML count element directly, so a CountData
 * built on a project file's element changes that element, while the public constructors make an
 * element of their own. Increment, Decrement and Assign add, subtract or overwrite all five counts
 * at once, from separate values, another count or a WordCounts result.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// Counts of words, characters, segments, placeables and tags, kept in a project file's XML
    /// element or on their own.
    /// </summary>
    public class CountData : ICountData
    {
        private readonly Xml.CountData _xmlCountData;

        public CountData() : this(new Xml.CountData())
        {
        }

        internal CountData(Xml.CountData xmlCountData)
        {
            _xmlCountData = xmlCountData ?? new Xml.CountData();
        }

        /// <summary>
        /// Parameters run segments, words, characters, while Increment and Decrement take
        /// characters, words, segments; callers must match each order.
        /// </summary>
        public CountData(int segments, int words, int characters, int placeables, int tags) : this()
        {
            Segments = segments;
            Words = words;
            Characters = characters;
            Placeables = placeables;
            Tags = tags;
        }

        /// <summary>
        /// A copy of the counts of <paramref name="other"/>.
        /// </summary>
        public CountData(ICountData other) : this()
        {
            // Values are copied into this object's own element, so later changes to either side do
            // not show in the other.
            Assign(other);
        }

        public int Words
        {
            get { return _xmlCountData.Words; }
            set { _xmlCountData.Words = value; }
        }

        public int Segments
        {
            get { return _xmlCountData.Segments; }
            set { _xmlCountData.Segments = value; }
        }

        public int Characters
        {
            get { return _xmlCountData.Characters; }
            set { _xmlCountData.Characters = value; }
        }

        public int Placeables
        {
            get { return _xmlCountData.Placeables; }
            set { _xmlCountData.Placeables = value; }
        }

        public int Tags
        {
            get { return _xmlCountData.Tags; }
            set { _xmlCountData.Tags = value; }
        }

        public bool IsZero
        {
            get { return Words == 0 && Segments == 0 && Characters == 0 && Placeables == 0 && Tags == 0; }
        }

        internal Xml.CountData XmlCountData
        {
            get { return _xmlCountData; }
        }

        public void Reset()
        {
            Words = Segments = Characters = Placeables = Tags = 0;
        }

        /// <summary>
        /// Adds each value to its count with no checks, so negative values subtract; e.g.
        /// Increment(10, 2, 1, 0, 1) on zero counts gives 10 characters, 2 words, 1 segment, 0
        /// placeables and 1 tag.
        /// </summary>
        public void Increment(int characters, int words, int segments, int placeables, int tags)
        {
            Characters += characters;
            Words += words;
            Segments += segments;
            Placeables += placeables;
            Tags += tags;
        }

        public void Decrement(int characters, int words, int segments, int placeables, int tags)
        {
            // Subtracting by a negated increment lets counts drop below zero if more is taken than
            // was added.
            Increment(-characters, -words, -segments, -placeables, -tags);
        }

        public void Increment(ICountData data)
        {
            Increment(data.Characters, data.Words, data.Segments, data.Placeables, data.Tags);
        }

        public void Increment(WordCounts wordCounts)
        {
            Increment(wordCounts.Characters, wordCounts.Words, wordCounts.Segments, wordCounts.Placeables, wordCounts.Tags);
        }

        public void Decrement(ICountData data)
        {
            Decrement(data.Characters, data.Words, data.Segments, data.Placeables, data.Tags);
        }

        /// <summary>
        /// Overwrites all five counts, where Increment adds to them.
        /// </summary>
        public void Assign(ICountData other)
        {
            Characters = other.Characters;
            Words = other.Words;
            Segments = other.Segments;
            Placeables = other.Placeables;
            Tags = other.Tags;
        }

        public void Assign(WordCounts wordCounts)
        {
            Characters = wordCounts.Characters;
            Words = wordCounts.Words;
            Segments = wordCounts.Segments;
            Placeables = wordCounts.Placeables;
            Tags = wordCounts.Tags;
        }
    }
}
