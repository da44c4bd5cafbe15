/*
 * Reads the x and y attributes of an off element and stores each one that parses as a whole number
 * in the drawing context.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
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
            // Accepts any off entity except its end tag, since the coordinates are attributes of
            // the opening element.
            if (!entity.LocalNameIs("off") || entity.IsEndTag()) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // Each axis is parsed and set on its own: x="914400" with y="abc" sets only the X
            // offset, and the Y offset keeps whatever the context already had.
            if (TryParseCoordinate(entity, "x", out var xOffset))
            {
                _drawingContext.SetXOffset(xOffset);
            }

            if (TryParseCoordinate(entity, "y", out var yOffset))
            {
                _drawingContext.SetYOffset(yOffset);
            }
        }

        private static bool TryParseCoordinate(Entity entity, string attributeName, out long coordinate)
        {
            // Invariant culture with NumberStyles.Integer accepts an optional sign and surrounding
            // whitespace but rejects decimals, thousands separators and values outside the long
            // range.
            return long.TryParse(entity.GetAttributeValue(attributeName),
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out coordinate);
        }
    }
}
