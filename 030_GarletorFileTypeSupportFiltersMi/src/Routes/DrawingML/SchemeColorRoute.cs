/*
 * Sets the current color in the formatting context from a schemeClr element, looking the scheme
 * name in its value attribute up in the current theme's colors.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Reads a scheme color (a:schemeClr) as the current color, by the current theme's colors.
    /// </summary>
    internal class SchemeColorRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly ThemeContext _themeContext;

        public SchemeColorRoute(DrawingFormattingContext drawingFormattingContext, ThemeContext themeContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
            _themeContext = themeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are ignored, so the color is set once per element.
            return entity.LocalNameIs("schemeClr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var schemeColorName = entity.GetAttributeValue(DrawingFormattingConstants.ValueAttribute);
            // A missing or empty name sets the current color to null, clearing any color read
            // before, and the theme is not consulted.
            _drawingFormattingContext.CurrentColorHexValue = string.IsNullOrEmpty(schemeColorName)
                ? null
                : _themeContext.GetSchemeColor(new SchemeColor(schemeColorName));
        }
    }
}
