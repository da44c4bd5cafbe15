/*
 * Adds only visitor dispatch to AItemContainer, so its child items and how they are read and
 * written all come from the base.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A cross-reference format (CrossReferenceFormat) with its building blocks.
    /// </summary>
    public class CCrossRefFormat : AItemContainer
    {
        public CCrossRefFormat(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // A handler of its own lets visitors treat a format apart from its blocks, which share
            // the same base.
            visitor.VisitCrossRefFormat(this);
        }
    }
}
