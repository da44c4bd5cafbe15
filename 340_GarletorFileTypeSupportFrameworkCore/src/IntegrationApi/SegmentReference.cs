/*
 * Identifies one segment by three ids: file, paragraph unit and segment. Two references are equal
 * when all three ids are equal, and ToString formats them as a slash-separated path.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Names a segment in a bilingual document: its file, paragraph unit and segment ids.
    /// </summary>
    [Serializable]
    public class SegmentReference : IEquatable<SegmentReference>
    {
        public SegmentReference(FileId fileId, ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            FileId = fileId;
            ParagraphUnitId = paragraphUnitId;
            SegmentId = segmentId;
        }

        public FileId FileId { get; }

        public ParagraphUnitId ParagraphUnitId { get; }

        public SegmentId SegmentId { get; }

        /// <summary>
        /// A null other is unequal. Each id is compared with its own == operator.
        /// </summary>
        public bool Equals(SegmentReference other) => other != null && FileId == other.FileId && ParagraphUnitId == other.ParagraphUnitId && SegmentId == other.SegmentId;

        public override bool Equals(object obj) => Equals(obj as SegmentReference);

        /// <summary>
        /// Because * binds tighter than ^, this computes a ^ (b * 31) ^ (c * 17), where a, b and c
        /// are the three ids' hashes.
        /// </summary>
        public override int GetHashCode() => FileId.GetHashCode() ^ ParagraphUnitId.GetHashCode() * 31 ^ SegmentId.GetHashCode() * 17;

        public override string ToString() => $"{FileId}/{ParagraphUnitId}/{SegmentId}";
    }
}
