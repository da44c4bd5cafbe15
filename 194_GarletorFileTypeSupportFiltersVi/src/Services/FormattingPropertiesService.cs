using System.Collections.Generic;
using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Services
{
    /// <summary>
    /// Finds the row of character or paragraph properties that applies to a shape's text: the shape's own, or else
    /// the one it inherits from its text style, from its master's shape or from the text style of that shape, in
    /// this order.
    /// </summary>
    internal class FormattingPropertiesService
    {
        private readonly TextStyleInheritedFormattingService _textStyleInheritedFormattingService;
        private readonly ShapeTextStyleInheritedFormattingService _shapeTextStyleInheritedFormattingService;
        private readonly MasterShapeInheritedFormattingService _masterShapeInheritedFormattingService;
        private readonly MasterTextStyleInheritedFormattingService _masterTextStyleInheritedFormattingService;

        public FormattingPropertiesService(TextStyleInheritedFormattingService textStyleInheritedFormattingService,
            ShapeTextStyleInheritedFormattingService shapeTextStyleInheritedFormattingService,
            MasterShapeInheritedFormattingService masterShapeInheritedFormattingService,
            MasterTextStyleInheritedFormattingService masterTextStyleInheritedFormattingService)
        {
            _textStyleInheritedFormattingService = textStyleInheritedFormattingService;
            _shapeTextStyleInheritedFormattingService = shapeTextStyleInheritedFormattingService;
            _masterShapeInheritedFormattingService = masterShapeInheritedFormattingService;
            _masterTextStyleInheritedFormattingService = masterTextStyleInheritedFormattingService;
        }

        /// <summary>
        /// The row of the index that applies to the shape, or null where neither the shape nor what it inherits from
        /// has one.
        /// </summary>
        public Char GetCharacterProperties(Shape currentShape, int characterPropertiesId)
        {
            return currentShape.Chars.GetChar(characterPropertiesId) ??
                   GetInheritedCharacterPropertiesElement(currentShape, null, characterPropertiesId);
        }

        public Para GetParagraphProperties(Shape currentShape, int paragraphPropertiesId)
        {
            return currentShape.Paras.GetPara(paragraphPropertiesId) ??
                   _shapeTextStyleInheritedFormattingService.GetParagraphProperties(currentShape, paragraphPropertiesId) ??
                   _masterShapeInheritedFormattingService.GetInheritedParaProperty(currentShape, paragraphPropertiesId, para => para, null) ??
                   _masterTextStyleInheritedFormattingService.GetParagraphProperties(currentShape, paragraphPropertiesId);
        }

        /// <summary>
        /// The row of the index the shape inherits: from the text style given (the shape's own where none is given),
        /// else from its master's shape, else from that shape's text style; or null.
        /// </summary>
        public Char GetInheritedCharacterPropertiesElement(Shape currentShape, StyleSheet textStyle, int characterPropertiesId)
        {
            var fromTextStyle = textStyle == null
                ? _shapeTextStyleInheritedFormattingService.GetCharacterProperties(currentShape, characterPropertiesId)
                : _textStyleInheritedFormattingService.GetInheritedCharacterPropertiesElement(textStyle, characterPropertiesId);
            return fromTextStyle ??
                   _masterShapeInheritedFormattingService.GetInheritedCharProperty(currentShape, characterPropertiesId, character => character, null) ??
                   _masterTextStyleInheritedFormattingService.GetCharacterProperties(currentShape, characterPropertiesId);
        }

        /// <summary>
        /// A copy of the row whose unset cells (font, language) take what the shape inherits for the same index; the
        /// row itself is left as it is. Null for null.
        /// </summary>
        public Char GetCharacterPropertiesWithAllPropertiesPopulated(Shape currentShape, Char characterProperties)
        {
            if (characterProperties == null)
            {
                return null;
            }

            var populated = (Char)characterProperties.Clone();
            foreach (var inherited in GetInheritanceLine(currentShape, populated.IX))
            {
                if (populated.Font.Value == int.MinValue)
                {
                    populated.Font.Value = inherited.Font.Value;
                }

                if (populated.LangID.Value == int.MinValue)
                {
                    populated.LangID.Value = inherited.LangID.Value;
                }
            }

            return populated;
        }

        /// <summary>
        /// The rows of the index the shape inherits from, the nearest first.
        /// </summary>
        private IEnumerable<Char> GetInheritanceLine(Shape currentShape, int characterPropertiesId)
        {
            var line = new[]
            {
                _shapeTextStyleInheritedFormattingService.GetCharacterProperties(currentShape, characterPropertiesId),
                _masterShapeInheritedFormattingService.GetInheritedCharProperty(currentShape, characterPropertiesId, character => character, null),
                _masterTextStyleInheritedFormattingService.GetCharacterProperties(currentShape, characterPropertiesId)
            };
            return line.Where(character => character != null);
        }
    }
}
