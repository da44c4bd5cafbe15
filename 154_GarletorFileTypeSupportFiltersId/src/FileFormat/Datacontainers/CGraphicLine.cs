/*
 * Page-item container for a graphic line: visiting sends it to the visitor's general page-item
 * handler, and its page-item type string is "graphicline".
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    internal sealed class CGraphicLine : APageItemContainer
    {
        #region Constructor
        public CGraphicLine( StringDeduplicator deduplicator )
            : base(deduplicator)
        {
        }

        #endregion

        #region Methods
        public override void Accept(IVisitor visitor)
        {
            // Uses the same visitor method as other page items, not a dedicated one.
            visitor.VisitPageItem(this);
        }

        protected override string GetPageItemType()
        {
            return "graphicline";
        }
        #endregion

    }
}
