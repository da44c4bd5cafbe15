using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A footnote of a story, in the text by reference.
    /// </summary>
    public class CFootnoteReference : AItemReference
    {
        public CFootnoteReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFootnoteRef(this);
        }
    }
}
