/*
 * Pairs a tag with its type and the id of the segment it was found in. For a tag lying between
 * segments, it also carries the id of the following segment.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Processors
{
    /// <summary>
    /// Extended abstract tag.
    /// </summary>
    internal class AbstractTagExtended
    {
        public IAbstractTag Tag { get; }
        public string TagType { get; }
        public string SegmentId { get; }
        public string NextSegmentId { get; }

        /// <summary>
        /// With this constructor, NextSegmentId stays null.
        /// </summary>
        public AbstractTagExtended(IAbstractTag tag, string tagType, string segmentId)
        {
            Tag = tag;
            TagType = tagType;
            SegmentId = segmentId;
        }

        public AbstractTagExtended(IAbstractTag tag, string tagType, string segmentId, string nextSegmentId)
        {
            Tag = tag;
            TagType = tagType;
            SegmentId = segmentId;
            NextSegmentId = nextSegmentId;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AbstractTagExtended))
            {
                return false;
            }

            var other = (AbstractTagExtended)obj;

            // Equality compares only tag id and segment id; TagType and NextSegmentId are ignored.
            // List.Remove in TagVerificationProcessor relies on this comparison.
            return (Tag.TagProperties.TagId == other.Tag.TagProperties.TagId)
                   && (SegmentId == other.SegmentId);

        }
    }
}
