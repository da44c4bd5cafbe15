/*
 * Takes a run of text only while the font recorded in ShapeTextContext is a symbol font. Instead
 * of text, it adds one placeholder to the paragraph being built for each Unicode code point in the
 * run.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// Text written in a symbol font is symbols, not words: each of its characters is a placeholder that names the
    /// font and the character's code and keeps the character for the writer.
    /// </summary>
    internal class SymbolFontConsumer : Consumer<DiagramElementMessage<Txt>>
    {
        private readonly ShapeTextContext _shapeTextContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public SymbolFontConsumer(ShapeTextContext shapeTextContext, ParagraphUnitBuilderContext paragraphUnitBuilderContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _shapeTextContext = shapeTextContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Decided by the state the character-properties consumer last set in ShapeTextContext, not
        /// by anything in the text itself.
        /// </summary>
        protected override bool CanConsume(DiagramElementMessage<Txt> message)
        {
            return _shapeTextContext.IsSymbolText();
        }

        protected override void Consume(DiagramElementMessage<Txt> message)
        {
            // Null text is treated as empty and adds no placeholders.
            var text = message.DiagramElement.Text ?? string.Empty;
            // Steps one code point at a time. A character above U+FFFF is a surrogate pair of two
            // chars, so it gives one placeholder and the index moves on by 2.
            for (var index = 0; index < text.Length; index += char.IsSurrogatePair(text, index) ? 2 : 1)
            {
                // The character as a string of one or two chars, kept in metadata so the writer
                // can put back exactly that character.
                var symbol = char.ConvertFromUtf32(char.ConvertToUtf32(text, index));
                // The content names the font and the decimal code point, for example 61472 for
                // U+F020. The display text is the same constant for every symbol.
                var content = string.Format(CultureInfo.InvariantCulture, SymbolFontsConstants.PlaceholderContentFormat,
                    _shapeTextContext.SymbolFontName, char.ConvertToUtf32(text, index).ToString(CultureInfo.InvariantCulture));
                var placeholder = _garletorFrameworkService.CreatePlaceholderTag(content, SymbolFontsConstants.PlaceholderDisplayText);
                placeholder.Properties.SetMetaData(SymbolFontsConstants.SymbolCharacterMetadataKey, symbol);
                _paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
            }
        }
    }
}
