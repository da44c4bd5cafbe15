/*
 * Multi-state object page item: visitors handle it through the generic page-item method, and it
 * reports its type to the base class as "MultiStateObject".
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
	internal class CMultiStateObject : APageItemContainer
	{
		public CMultiStateObject(StringDeduplicator deduplicator) : base(deduplicator) { }

		public override void Accept(IVisitor visitor) { visitor.VisitPageItem(this); }

		protected override string GetPageItemType() { return "MultiStateObject"; }
	}
}
