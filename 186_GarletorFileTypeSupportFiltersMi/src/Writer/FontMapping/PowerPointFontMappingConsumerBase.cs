/*
 * Decides, for each run-property element, whether to update the font mapping before writing the
 * captured font children back out. A start tag begins a fresh DrawingFont, and
 * FontMappingStyleFontRoute fills it. The end tag triggers the decision and then writes the latin,
 * ea, cs and sym entities, in that order, through the derived WriteFontEntity.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping
{
    internal abstract class PowerPointFontMappingConsumerBase
    {
        private readonly FontMappingContext _fontMappingContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly FontMappingService _fontMappingService;

        protected PowerPointFontMappingConsumerBase(FontMappingContext fontMappingContext, 
            PowerPointWriterContext  pointWriterContext,
            FontMappingService fontMappingService)
        {
            _fontMappingContext = fontMappingContext;
            _powerPointWriterContext = pointWriterContext;
            _fontMappingService = fontMappingService;

        }

        public void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                // The font is reset for each element, so fonts captured under an earlier defRPr or
                // endParaRPr cannot carry over into this one.
                _fontMappingContext.CurrentDrawingFont = new DrawingFont();
            }

            // After a start tag, and for any entity that is neither a start nor an end tag,
            // nothing further happens.
            if (entity.EntityType != EntityType.EndTag)
            {
                return;
            }

            // The mapping update is skipped when the typeface for the target language is absent or
            // is a theme style font. Example: with TargetLanguageType Latin and no latin child
            // captured, the first test is true and the entities are written unchanged. With a
            // Latin target and a named latin typeface, all three tests are false and the code
            // reaches UpdateFontMapping.
            if (IsEntityDefaultOrAbsent(_fontMappingContext.CurrentDrawingFont.LatinFontTypeface, LanguageType.Latin) ||
                IsEntityDefaultOrAbsent(_fontMappingContext.CurrentDrawingFont.EastAsianFontTypeface, LanguageType.EastAsian) ||
                IsEntityDefaultOrAbsent(_fontMappingContext.CurrentDrawingFont.ComplexScriptFontTypeface, LanguageType.Bidi))
            {
                WriteFontEntities();
                return;                
            }
            // Runs before the entities are written, so any change the service makes to the
            // captured entities appears in the output.
            _fontMappingService.UpdateFontMapping(_fontMappingContext.CurrentDrawingFont);
            WriteFontEntities();
        }

        private bool IsEntityDefaultOrAbsent(string fontName, LanguageType languageType)
        {
            // True only for the language that matches the target; a missing typeface for any other
            // language does not count.
            return _powerPointWriterContext.TargetLanguageType == languageType &&
                              (fontName is null || DrawingFormattingConstants.ThemeStyleFonts.Contains(fontName));
        }

        protected abstract void WriteFontEntity(Entity fontEntity);

        private void WriteFontEntities()
        {
            WriteFontEntity(_fontMappingContext.CurrentDrawingFont.LatinFontTypeEntity);
            WriteFontEntity(_fontMappingContext.CurrentDrawingFont.EastAsianFontTypeEntity);
            WriteFontEntity(_fontMappingContext.CurrentDrawingFont.ComplexScriptFontTypeEntity);
            WriteFontEntity(_fontMappingContext.CurrentDrawingFont.SymbolFontEntity);
        }
    }
}
