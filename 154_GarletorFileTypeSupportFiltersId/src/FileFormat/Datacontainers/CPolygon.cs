/*
 * Polygon page item that takes its container behaviour from APageItemContainer, is dispatched to
 * visitors as a generic page item, and reports "polygon" as its item type.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Model class to store information about a polygon
    /// </summary>
    internal sealed class CPolygon : APageItemContainer
    {
        public CPolygon(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Uses the shared page-item visit rather than a polygon-specific one.
            visitor.VisitPageItem(this);
        }

        protected override string GetPageItemType()
        {
            return "polygon";
        }
    }
}
