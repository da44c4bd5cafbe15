namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A source segment and its target segment (the segments of the two paragraphs with the same segment number).
    /// </summary>
    public class SegmentPair
    {
        public SegmentPair()
        {
        }

        public SegmentPair(Segment source, Segment target)
        {
            Source = source;
            Target = target;
        }

        public Segment Source { get; set; }

        public Segment Target { get; set; }
    }
}
