/*
 * Handles text set in a symbol font: the entity's text is converted, then one symbol placeholder
 * per character is added to the current container. Each placeholder is identified by the font name
 * and the character's code, and entities that aren't text add nothing.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// Text of DrawingML in a symbol font is a row of symbols, not text to translate: each of its
    /// characters becomes a symbol placeholder of that font (see SymbolTagConsumer).
    /// </summary>
    internal class SpecialFontConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public SpecialFontConsumer(DocxParserContext docxParserContext, SymbolConversionService symbolConversionService,
            DocxTextConversionService docxTextConversionService)
        {
            _docxParserContext = docxParserContext;
            _symbolConversionService = symbolConversionService;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual void Consume(Entity entity, string fontName)
        {
            // The conversion service runs on the whole value before the characters are split
            // apart.
            var text = entity.EntityType == EntityType.Text ? _docxTextConversionService.ConvertForward(entity.Value) : string.Empty;
            foreach (var character in text)
            {
                // The code is the UTF-16 value as four uppercase hex digits, so 'A' gives "0041"
                // and U+F04A gives "F04A". A character outside the BMP arrives as two code units
                // and yields two placeholders.
                var characterCode = ((int)character).ToString("X4", CultureInfo.InvariantCulture);
                _docxParserContext.AddElementInCurrentContainer(_symbolConversionService.CreateSymbolPlaceholder(fontName, characterCode));
            }
        }
    }
}
