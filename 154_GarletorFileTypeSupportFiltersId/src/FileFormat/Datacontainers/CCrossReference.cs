using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A cross-reference source of a story (CrossReferenceSource) with the text it shows.
    /// </summary>
    public class CCrossReference : AItemContainer
    {
        public CCrossReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitCrossReference(this);
        }
    }
}
