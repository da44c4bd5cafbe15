/*
 * Turns a drawing font reference into a text-color formatting group for diagrams. The color
 * service resolves an RGB hex string from the entity and converts it to a color value. That value
 * is wrapped in a TextColor formatting item inside a new formatting, which replaces the diagram
 * context's style formatting group. When no color resolves, the context is left as it was.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML
{
    using Context.DrawingML;
    using Core.Infrastructure.MarkupReader;
    using Core.Services;
    using Framework.Formatting;
    using Services.DrawingML;

    internal class DrawingFontReferenceConsumer
    {
        private readonly DrawingFontColorService _drawingFontColorService;
        private readonly DiagramParserContext _diagramParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public DrawingFontReferenceConsumer(
            DrawingFontColorService drawingFontColorService,
            DiagramParserContext diagramParserContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _drawingFontColorService = drawingFontColorService;
            _diagramParserContext = diagramParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual void Consume(Entity entity)
        {
            var drawingCColor = _drawingFontColorService.DetermineRgbHexColor(entity);
            // A null or empty result skips the update, so any style formatting group set earlier
            // stays in place.
            if (!string.IsNullOrEmpty(drawingCColor))
            {
                var hexColor = _drawingFontColorService.GetColorValueFromHex(drawingCColor);
                IFormattingItem textColorFormattingItem = _garletorFrameworkService.CreateFormattingItem(TextColor.Name, hexColor);

                var formatting = _garletorFrameworkService.CreateFormatting();
                formatting.Add(textColorFormattingItem);

                // Any earlier group is replaced rather than merged, so only this one color item
                // remains.
                _diagramParserContext.DiagramStyleFormattingGroup = formatting;
            }
        }
    }
}
