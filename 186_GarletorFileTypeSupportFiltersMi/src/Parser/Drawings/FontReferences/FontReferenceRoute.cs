/*
 * Fills the FontReference of the illustration currently being processed from an a:fontRef element.
 * On the start tag it clears the shared current color and copies the theme fonts its idx names. On
 * the end tag it stores whatever color DrawingFormattingContext holds by then, that is, one set
 * while the element's children were read. An empty tag does both steps in one call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    /// <summary>
    /// Reads the font reference (a:fontRef) of the shape style of the illustration being read: the
    /// theme fonts its index names (major or minor) and the color it holds.
    /// </summary>
    internal class FontReferenceRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly ThemeContext _themeContext;
        private readonly IllustrationProcessorContext _illustrationProcessorContext;

        public FontReferenceRoute(DrawingFormattingContext drawingFormattingContext, ThemeContext themeContext,
            IllustrationProcessorContext illustrationProcessorContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
            _themeContext = themeContext;
            _illustrationProcessorContext = illustrationProcessorContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Not handled when there is no current illustration or it has no FontReference, so
            // Handle can use FontReference without a null check.
            return entity.LocalNameIs("fontRef") && _illustrationProcessorContext.CurrentlyProcessedIllustration?.FontReference != null;
        }

        public void Handle(Entity entity)
        {
            var fontReference = _illustrationProcessorContext.CurrentlyProcessedIllustration.FontReference;
            if (entity.IsStartOrEmptyTag())
            {
                // Cleared first so that a color left over from earlier markup does not end up in
                // this reference; an element with no color child stores null.
                _drawingFormattingContext.CurrentColorHexValue = null;
                // Only "major" and "minor" select a scheme; any other or missing idx leaves the
                // three fonts as they were.
                var fontScheme = GetFontScheme(entity.GetAttributeValue("idx"));
                if (fontScheme != null)
                {
                    fontReference.LatinFont = fontScheme.LatinTypeFace;
                    fontReference.EastAsianFont = fontScheme.EastAsianTypeFace;
                    fontReference.ComplexScriptFont = fontScheme.ComplexScriptTypeFace;
                }
            }

            if (entity.IsEndOrEmptyTag())
            {
                // For an empty element such as idx="minor" with no children, both branches run:
                // the minor fonts are set, then the color is stored as null.
                fontReference.RgbColor = _drawingFormattingContext.CurrentColorHexValue;
            }
        }

        private FontScheme GetFontScheme(string index)
        {
            switch (index)
            {
                case "major":
                    return _themeContext.MajorFontScheme;
                case "minor":
                    return _themeContext.MinorFontScheme;
                default:
                    return null;
            }
        }
    }
}
