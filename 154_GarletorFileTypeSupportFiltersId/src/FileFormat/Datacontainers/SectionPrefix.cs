/*
 * Models a section's page number prefix as a plain item, with no members of its own beyond visitor
 * dispatch.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The prefix of a section's page numbers.
    /// </summary>
    public class SectionPrefix : AItem
    {
        public SectionPrefix(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Routes to the visitor's section prefix method, so writers can handle this item on
            // its own.
            visitor.VisitSectionPrefix(this);
        }
    }
}
