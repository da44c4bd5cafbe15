using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A building block of a cross-reference format that holds custom text.
    /// </summary>
    public class CCrossRefFormatCustomBlock : AItemContainer
    {
        public CCrossRefFormatCustomBlock(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitCrossRefFormatCustomBlock(this);
        }
    }
}
