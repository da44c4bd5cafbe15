/*
 * Defines three repetition categories and a cache that takes segments tagged with a file index and
 * reports a segment's category; AddSegment keeps nothing, and CheckRepetition returns No for any
 * segment and index.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.AutomaticTasks.WIPReport
{
    /// <summary>
    /// Result type of CheckRepetition.
    /// </summary>
    public enum RepetitionType
    {
        No,
        Repetition,
        CrossRepetition
    }

    internal class SegmentCache
    {
        /// <summary>
        /// Source language of the projectfile
        /// </summary>
        public Language Language { get; set; }

        public void AddSegment(ISegment segment, int fileIndex)
        {
        }

        public RepetitionType CheckRepetition(ISegment segment, int fileIndex)
        {
            return RepetitionType.No;
        }
    }
}
