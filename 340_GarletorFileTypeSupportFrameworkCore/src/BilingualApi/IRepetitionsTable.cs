using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Groups the segments that repeat in a document: each group is named by its first segment.
    /// </summary>
    public interface IRepetitionsTable
    {
        /// <summary>
        /// The first segment of each group.
        /// </summary>
        IEnumerable<RepetitionId> RepetitionIds { get; }

        /// <summary>
        /// The segments of a group.
        /// </summary>
        IList<Pair<ParagraphUnitId, SegmentId>> GetRepetitions(RepetitionId key);

        /// <summary>
        /// Adds a segment to the group; returns false when it was there already.
        /// </summary>
        bool Add(RepetitionId key, Pair<ParagraphUnitId, SegmentId> newRepetition);

        bool Remove(RepetitionId key, Pair<ParagraphUnitId, SegmentId> repetition);

        void Clear();

        int Count { get; }
    }
}
