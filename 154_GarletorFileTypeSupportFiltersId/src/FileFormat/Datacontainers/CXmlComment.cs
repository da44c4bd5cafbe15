/*
 * Models a comment of the tagged structure as a plain item, with no members of its own beyond
 * visitor dispatch.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A comment of the tagged structure (XMLComment).
    /// </summary>
    public class CXmlComment : AItem
    {
        public CXmlComment(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Routes to the visitor's comment method, so writers can handle comments apart from
            // other items.
            visitor.VisitXmlComment(this);
        }
    }
}
