using System.Collections.Generic;
using Garletor.Verification.QAChecker.Processors;

namespace Garletor.Verification.QAChecker.Filters
{
    /// <summary>
    /// The segments of a file with the same source text (as the inconsistency settings compare it: with or without
    /// tags and case): how often the source came up, and the pairs whose translations are compared with each other.
    /// </summary>
    internal class QARepetition
    {
        private readonly List<QASegmentPair> _segmentPairs = new List<QASegmentPair>();

        public QARepetition(string key)
        {
            Key = key;
        }

        public string Key { get; }

        /// <summary>
        /// How many segments of the file have this source so far.
        /// </summary>
        public int Occurrences { get; set; }

        public IList<QASegmentPair> SegmentPairs => _segmentPairs;

        /// <summary>
        /// The key a pair's source text has: its text with or without its tags, and in lower case when case is ignored.
        /// </summary>
        public static string GetKey(SegmentText text, bool ignoreTags, bool ignoreCase)
        {
            var key = ignoreTags ? text.PlainText : text.TextWithTags;
            return ignoreCase ? key.ToLowerInvariant() : key;
        }
    }
}
