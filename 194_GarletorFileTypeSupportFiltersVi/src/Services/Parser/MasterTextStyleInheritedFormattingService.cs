using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Looks up the rows of formatting a shape takes from the text style of its master's shape; a shape without a
    /// master takes none.
    /// </summary>
    internal class MasterTextStyleInheritedFormattingService
    {
        private readonly TextStyleInheritedFormattingService _textStyleInheritedFormattingService;

        public MasterTextStyleInheritedFormattingService(TextStyleInheritedFormattingService textStyleInheritedFormattingService)
        {
            _textStyleInheritedFormattingService = textStyleInheritedFormattingService;
        }

        public Char GetCharacterProperties(Shape currentShape, int characterPropertiesId)
        {
            return _textStyleInheritedFormattingService.GetInheritedCharacterPropertiesElement(currentShape.MasterShape?.TextStyle, characterPropertiesId);
        }

        public Para GetParagraphProperties(Shape currentShape, int paragraphPropertiesId)
        {
            return _textStyleInheritedFormattingService.GetInheritedParagraphPropertiesElement(currentShape.MasterShape?.TextStyle, paragraphPropertiesId);
        }
    }
}
