/*
 * Page-item container for an endnote text frame: visitors are sent to VisitEndnoteTextFrame, and
 * its page item type is reported as "textframe".
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
	public class CEndnoteTextFrame : APageItemContainer
	{
		public CEndnoteTextFrame(StringDeduplicator deduplicator)
			: base(deduplicator)
		{

		}

		public override void Accept(IVisitor visitor)
		{
			visitor.VisitEndnoteTextFrame(this);
		}
		protected override string GetPageItemType() { return "textframe"; }
	}
}
