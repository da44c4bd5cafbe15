using System.Collections;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Model class to store information about a spread
    /// </summary>
    public sealed class CSpread : ASpread
    {
        public CSpread(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // The spread goes to VisitSpread, not VisitPageItem, so the visitor can handle it
            // before its children.
            visitor.VisitSpread(this);
        }

        /// <summary>
        /// Returns all children in this spread as a list. The list is ordered such that
        /// it represents the natural reading order of the spread.
        /// </summary>
        public override IList GetItems()
        {
            // ToList copies the ordered items into a new list, so callers get a snapshot in
            // reading order that does not follow later changes.
            return OrderPageItems().ToList<object>();
        }
    }
}
