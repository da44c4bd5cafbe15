/*
 * Master spread container, dispatched to visitors through a dedicated master-spread method rather
 * than the generic page-item one.
 */
using System.Collections;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
	public class CMasterSpread : ASpread
	{
		public CMasterSpread(StringDeduplicator deduplicator) : base(deduplicator) { }

		public override void Accept(IVisitor visitor) { visitor.VisitMasterSpread(this); }

		/// <summary>
		/// Items are the base class's ordered page items, boxed into a new non-generic list.
		/// </summary>
		public override IList GetItems() { return OrderPageItems().ToList<object>(); }
	}
}
