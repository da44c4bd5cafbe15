using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Represents a count of words and segments
    /// </summary>
    public interface ICountData
    {
        /// <summary>
        /// gets or sets the word count
        /// </summary>
        int Words { get; set; }
        /// <summary>
        /// gets or sets the segment count
        /// </summary>
        int Segments { get; set; }
        /// <summary>
        /// gets or sets the character count
        /// </summary>
        int Characters { get; set; }
        /// <summary>
        /// gets or sets the placeable count
        /// </summary>
        int Placeables { get; set; }
        /// <summary>
        /// gets or sets the tag count
        /// </summary>
        int Tags { get; set; }
        /// <summary>
        /// true if there is no data in the count object, false otherwise
        /// </summary>
        bool IsZero { get; }
        /// <summary>
        /// sets the data in this object to zero
        /// </summary>
        void Reset();
        /// <summary>
        /// increments the counts by the given values
        /// </summary>
        void Increment(int characters, int words, int segments, int placeables, int tags);
        /// <summary>
        /// decrements the counts by the given values
        /// </summary>
        void Decrement(int characters, int words, int segments, int placeables, int tags);
        /// <summary>
        /// increments the count values by the values in the given count data
        /// </summary>
        void Increment(ICountData data);
        /// <summary>
        /// decrements the count values by the values in the given count data
        /// </summary>
        void Decrement(ICountData data);
        /// <summary>
        /// assigns the values from the given count data to this one
        /// </summary>
        void Assign(ICountData other);
        /// <summary>
        /// assigns the values from the given wordCounts structure to this one
        /// </summary>
        void Assign(Garletor.LanguagePlatform.TranslationMemory.WordCounts wordCounts);
    }
    /// <summary>
    /// represents a count data objecy that has extended full dataobjects
    /// </summary>
    public interface ICountDataExtended : ICountData
    {
        /// <summary>
        /// weords in the repair recall bucket
        /// </summary>
        int FragmentMatchRepairWords { get; set; }
        /// <summary>
        /// words in the Protected Context Recall bucket
        /// </summary>
        int FragmentMatchFullRecallWords { get; set; }
        /// <summary>
        /// words in the Partial Context Recall bucket
        /// </summary>
        int FragmentMatchPartialRecallWords { get; set; }
        /// <summary>
        /// increments the count values by the values in the given count data
        /// </summary>
        /// <param name="countDataExtended">a set of count data to add to the object</param>
        void Increment(ICountDataExtended countDataExtended);
        /// <summary>
        /// decrements the count values by the values in the given count data
        /// </summary>
        /// <param name="countDataExtended">a set of count data to decrement from the object</param>
        void Decrement(ICountDataExtended countDataExtended);
        /// <summary>
        /// sets the data in the count data to be that of the assigned datata
        /// </summary>
        void Assign(ICountDataExtended countDataExtended);
    }
}
