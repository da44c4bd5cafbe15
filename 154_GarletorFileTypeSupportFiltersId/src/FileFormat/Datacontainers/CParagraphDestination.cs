using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A paragraph destination of a story (ParagraphDestination), the target of cross-references.
    /// </summary>
    public class CParagraphDestination : AItemReference
    {
        public CParagraphDestination(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitParagraphDestination(this);
        }
    }
}
