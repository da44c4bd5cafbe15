/*
 * Models an attribute of a tagged element as a plain item, with no members of its own beyond
 * visitor dispatch.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An attribute of a tagged element (XMLAttribute).
    /// </summary>
    public class CXmlAttribute : AItem
    {
        public CXmlAttribute(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Routes to the visitor's attribute method, so writers can handle attributes apart
            // from other items.
            visitor.VisitXmlAttribute(this);
        }
    }
}
