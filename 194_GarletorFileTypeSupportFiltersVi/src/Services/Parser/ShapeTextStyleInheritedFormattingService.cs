/*
 * Each lookup reads the row of the given index from the shape's own text style and returns null
 * when the shape has no text style; currentShape itself must not be null.
 */
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Looks up the rows of formatting a shape takes from its own text style.
    /// </summary>
    internal class ShapeTextStyleInheritedFormattingService
    {
        private readonly TextStyleInheritedFormattingService _textStyleInheritedFormattingService;

        public ShapeTextStyleInheritedFormattingService(TextStyleInheritedFormattingService textStyleInheritedFormattingService)
        {
            _textStyleInheritedFormattingService = textStyleInheritedFormattingService;
        }

        public Char GetCharacterProperties(Shape currentShape, int characterPropertiesId)
        {
            return _textStyleInheritedFormattingService.GetInheritedCharacterPropertiesElement(currentShape.TextStyle, characterPropertiesId);
        }

        public Para GetParagraphProperties(Shape currentShape, int paragraphPropertiesId)
        {
            return _textStyleInheritedFormattingService.GetInheritedParagraphPropertiesElement(currentShape.TextStyle, paragraphPropertiesId);
        }
    }
}
