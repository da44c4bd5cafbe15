using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// The source or target side of a segment pair. Two segments are equal when their content is, whatever their
    /// properties, so a segment's hash code stands for its content.
    /// </summary>
    public class Segment : AbstractMarkupDataContainer, ISegment
    {
        public Segment()
        {
        }

        public Segment(ISegmentPairProperties properties)
        {
            Properties = properties;
        }

        public ISegmentPairProperties Properties { get; set; }

        public IParagraphUnit ParentParagraphUnit => ParentParagraph?.Parent;

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitSegment(this);

        protected override MarkupDataContainer CreateEmptyCopy() => new Segment((ISegmentPairProperties)Properties?.Clone());
    }
}
