using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Model class to store information about a state of a page item
    /// </summary>
    internal class CState : APageItemContainer
    {
        public CState(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // States are visited as ordinary page items, the same as rectangles and polygons.
            visitor.VisitPageItem(this);
        }

        protected override string GetPageItemType()
        {
            // Unlike "polygon" and "rectangle", this type name is capitalised.
            return "State";
        }
    }
}
