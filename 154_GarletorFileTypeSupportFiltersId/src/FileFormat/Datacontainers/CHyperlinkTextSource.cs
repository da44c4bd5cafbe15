using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The text of a story a hyperlink starts from (HyperlinkTextSource).
    /// </summary>
    public class CHyperlinkTextSource : AItemContainer
    {
        public CHyperlinkTextSource(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitHyperlink(this);
        }
    }
}
