using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A table of contents style (TOCStyle) with its title.
    /// </summary>
    public class CTOC : AItemContainer
    {
        public CTOC(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitToc(this);
        }
    }
}
