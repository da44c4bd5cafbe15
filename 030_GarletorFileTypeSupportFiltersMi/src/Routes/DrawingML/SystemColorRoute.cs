/*
 * Sets the current color in the formatting context from a sysClr element, reading its last color
 * attribute instead of the value attribute that the other color routes read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Reads a system color (a:sysClr) as the current color: the last value it had, which the
    /// element keeps.
    /// </summary>
    internal class SystemColorRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;

        public SystemColorRoute(DrawingFormattingContext drawingFormattingContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only start or empty tags match, so the end tag leaves the color as it was set.
            return entity.LocalNameIs("sysClr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            // The attribute value replaces any color read before.
            _drawingFormattingContext.CurrentColorHexValue = entity.GetAttributeValue(DrawingFormattingConstants.LastColorAttribute);
        }
    }
}
