/*
 * On the closing xfrm tag, copies the current diagram shape's offset and size from
 * DiagramParserContext onto the diagram point that the shape refers to, as an
 * IllustrationPosition. Because only the end tag is handled, the values read are whatever the
 * shape holds when the xfrm element closes. If the context has no point for the shape's point id,
 * nothing changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class TransformGroupRoute : IRoute<Entity>
    {
        private readonly DiagramParserContext _diagramParserContext;

        public TransformGroupRoute(DiagramParserContext diagramParserContext)
        {
            _diagramParserContext = diagramParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The start tag is rejected, so the position is written at most once per xfrm element.
            if (!entity.LocalNameIs("xfrm")
                || !entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            string diagramPointId = _diagramParserContext.DiagramShape.DiagramPointId;
            DiagramPoint point = _diagramParserContext.GetSourceOfPresentation(diagramPointId);
            // A missing point is skipped without error, and the shape's values are simply not
            // used.
            if (point == null)
            {
                return;
            }

            // A new position object replaces any earlier one, so a later xfrm for the same point
            // overwrites it. OffsetX maps to Horizontal and OffsetY to Vertical.
            point.Position = new IllustrationPosition
            {
                Horizontal = _diagramParserContext.DiagramShape.OffsetX,
                Vertical = _diagramParserContext.DiagramShape.OffsetY,
                Width = _diagramParserContext.DiagramShape.Width,
                Height = _diagramParserContext.DiagramShape.Height,
            };
        }
    }
}
