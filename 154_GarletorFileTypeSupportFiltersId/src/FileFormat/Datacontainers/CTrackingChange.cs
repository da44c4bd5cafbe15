using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A tracked change of a story (Change) with the text inserted or deleted.
    /// </summary>
    public class CTrackingChange : AItemContainer
    {
        public CTrackingChange(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitTrackingChange(this);
        }
    }
}
