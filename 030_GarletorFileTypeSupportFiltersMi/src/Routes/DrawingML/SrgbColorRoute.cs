/*
 * Sets the current color in the formatting context to the value attribute of an srgbClr element.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Reads an RGB color (a:srgbClr) as the current color.
    /// </summary>
    internal class SrgbColorRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;

        public SrgbColorRoute(DrawingFormattingContext drawingFormattingContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("srgbClr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            // Unlike the scheme color route there is no empty check, so the attribute value
            // replaces the current color as it is.
            _drawingFormattingContext.CurrentColorHexValue = entity.GetAttributeValue(DrawingFormattingConstants.ValueAttribute);
        }
    }
}
