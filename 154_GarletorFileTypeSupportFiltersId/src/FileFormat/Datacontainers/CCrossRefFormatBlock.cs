/*
 * A cross-reference format block that adds only visitor dispatch to AItemContainer; its children
 * and their reading and writing are inherited.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A building block of a cross-reference format.
    /// </summary>
    public class CCrossRefFormatBlock : AItemContainer
    {
        public CCrossRefFormatBlock(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Separate from VisitCrossRefFormatCustomBlock, so plain and custom blocks can be
            // handled differently.
            visitor.VisitCrossRefFormatBlock(this);
        }
    }
}
