/*
 * Reads the x and y coordinates of an off start tag into the drawing context as the drawing's
 * offset.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class OffsetRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public OffsetRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
		{
			// End tags carry no coordinates, so only start tags are claimed.
			if (!entity.LocalNameIs("off") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

        public void Handle(Entity entity)
        {
	        // Each coordinate is parsed on its own. When one of them is missing or does not parse,
	        // only the other is set, and the context keeps its earlier value for the failed one.
	        if (entity.TryParseCoordinate("x", out long xOffset))
	        {
		        _drawingContext.SetXOffset(xOffset);
	        }

	        if (entity.TryParseCoordinate("y", out long yOffset))
	        {
		        _drawingContext.SetYOffset(yOffset);
	        }
        }
    }
}
