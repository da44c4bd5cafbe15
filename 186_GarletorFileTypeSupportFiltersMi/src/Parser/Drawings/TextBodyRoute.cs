/*
 * On each txBody start tag, builds the text styles that the body starts from and hands them to the
 * DrawingFormattingContext as a new formatting. The styles are layered in three steps. First come
 * the defaults that the SlideContentLocator gives for the current location. Next come the
 * placeholder data found for the shape that the IllustrationProcessorContext is processing. Last
 * comes that shape's font reference. The locator's location and the current illustration must
 * therefore be set before the text body is reached.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Starts the formatting of a shape's text body: the text inherits the default text styles of
    /// where it stands, over them the styles of the placeholder the shape fills, and over those the
    /// fonts and color of the shape style's font reference.
    /// </summary>
    internal class TextBodyRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly SlideContentLocator _slideContentLocator;

        public TextBodyRoute(DrawingFormattingContext drawingFormattingContext, IllustrationProcessorContext illustrationProcessorContext,
            SlideContentLocator slideContentLocator)
        {
            _drawingFormattingContext = drawingFormattingContext;
            _illustrationProcessorContext = illustrationProcessorContext;
            _slideContentLocator = slideContentLocator;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the start tag starts a formatting; the end tag must not start another one, and
            // a self-closing txBody has no text inside it.
            return entity.LocalNameIs("txBody") && entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            _drawingFormattingContext.PrepareNewFormatting(GetInheritedTextStyles());
        }

        private TextListStyles GetInheritedTextStyles()
        {
            // If the location has no default styles, an empty TextListStyles is the base, so the
            // overrides below always have an object to work on.
            var textStyles = _slideContentLocator.GetDefaulTextStyles() ?? new TextListStyles();
            var illustration = _illustrationProcessorContext.CurrentlyProcessedIllustration;
            if (illustration == null)
            {
                // Without a shape being processed, only the location's defaults apply.
                return textStyles;
            }

            if (illustration.PlaceholderShapeType.HasValue)
            {
                // The lookup uses the placeholder's type and index. If the placeholder is not
                // found or has no styles, the defaults stay unchanged.
                var placeholderTextStyles = _slideContentLocator
                    .GetPlaceholderShapeData(illustration.PlaceholderShapeType.Value, illustration.PlaceholderIndex)?.TextStyles;
                if (placeholderTextStyles != null)
                {
                    // The merged result replaces textStyles, so the font reference step below
                    // builds on both layers.
                    textStyles = placeholderTextStyles.Override(textStyles);
                }
            }

            // The font reference is applied last, so its fonts and color sit over the defaults and
            // the placeholder styles.
            return illustration.FontReference != null ? textStyles.OverrideWithFontReference(illustration.FontReference) : textStyles;
        }
    }
}
