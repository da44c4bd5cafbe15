using Garletor.Core.Globalization;
using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// A source or target segment; the two segments of a pair have the same segment number.
    /// </summary>
    public class Segment : MarkupDataContainer
    {
        public Segment(string segmentNumber)
        {
            SegmentNumber = segmentNumber;
        }

        public string SegmentNumber { get; set; }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public bool IsLocked { get; set; }

        public TranslationOrigin TranslationOrigin { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitSegment(this);
        }
    }
}
