using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Where in the bilingual content a location of a native file is: the paragraph unit, the segment and the
    /// characters from their starts, in the source or the target.
    /// </summary>
    public class LocationInfo
    {
        public ParagraphUnitId? ParagraphUnitId { get; set; }

        public SegmentId? SegmentId { get; set; }

        public int CharactersAfterParagraphStart { get; set; }

        public int CharactersAfterSegment { get; set; }

        public ContentRestriction SourceOrTarget { get; set; }
    }
}
