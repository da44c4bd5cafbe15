using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A text anchor of a story that hyperlinks lead to (HyperlinkTextDestination).
    /// </summary>
    public class CHyperlinkTextDestination : AItemReference
    {
        public CHyperlinkTextDestination(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitHyperlinkTextDestination(this);
        }
    }
}
