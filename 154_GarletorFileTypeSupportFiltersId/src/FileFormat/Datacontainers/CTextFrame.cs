/*
 * Text frame page item that differs from its base only by sending visitors to VisitTextFrame and
 * reporting "textframe" as its page item type.
 */
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using IVisitable = Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common.IVisitable;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CTextFrame : APageItemContainer
    {
        public CTextFrame(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitTextFrame(this);
        }

        protected override string GetPageItemType()
        {
            return "textframe";
        }
    }
}
