/*
 * Rewrites the fonts of a DrawingML text run for the target language. UpdateFontMapping reads the
 * typeface that fits the source language's script and asks FontMappingRulesInterpreter for a
 * mapped name. It writes that name into the element for the target language's script, creating the
 * element when it is missing. Source and target scripts can differ: an English to Japanese job
 * reads the Latin typeface and writes an East Asian one. The DrawingFont passed in is changed in
 * place.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Uses font mapping rules to return the target font name for a given source font.
    /// </summary>
    internal class FontMappingService
    {
        private readonly ILanguageProvider _languageProvider;
        private readonly FontMappingRulesInterpreter _fontMappingRulesInterpreter;

        public FontMappingService(ILanguageProvider languageProvider, FontMappingRulesInterpreter fontMappingRulesInterpreter)
        {
            _languageProvider = languageProvider;
            _fontMappingRulesInterpreter = fontMappingRulesInterpreter;
        }

        public virtual void UpdateFontMapping(DrawingFont drawingFont)
        {
            // Returns before reading any typeface when mapping is disabled or the target language
            // has no rule table.
            if (!_fontMappingRulesInterpreter.CanApplyFontMapping())
            {
                return;
            }

            var sourceFont = GetDrawingSourceFont(drawingFont);

            if (string.IsNullOrWhiteSpace(sourceFont))
            {
                return;
            }

            var targetFont = _fontMappingRulesInterpreter.GetFontMapValue(sourceFont);

            // An empty or whitespace result means no rule matched. An identical name needs no
            // rewrite.
            if (string.IsNullOrWhiteSpace(targetFont) || sourceFont == targetFont)
            {
                return;
            }

            CreateOrUpdateDrawingTargetFont(drawingFont, targetFont);
        }

        /// <summary>
        /// The source language, not the target, picks which typeface to read. Language types other
        /// than Latin, EastAsian and Bidi give an empty string, which ends UpdateFontMapping early.
        /// </summary>
        private string GetDrawingSourceFont(DrawingFont drawingFont)
        {
            switch (LanguageCulture.GetLanguageType(_languageProvider.SourceLanguage))                
            {
                case LanguageType.Latin:
                    return drawingFont.LatinFontTypeface;
                case LanguageType.EastAsian:
                    return drawingFont.EastAsianFontTypeface;
                case LanguageType.Bidi:
                    return drawingFont.ComplexScriptFontTypeface;
                default:
                    return string.Empty;
            }
        }

        private void CreateOrUpdateDrawingTargetFont(DrawingFont drawingFont, string targetFont)
        {
            // The target language picks the element slot to write. Any language type not handled
            // below leaves the drawing font unchanged.
            switch (LanguageCulture.GetLanguageType(_languageProvider.TargetLanguage))
            {
                case LanguageType.Latin:
                    // A missing slot gets a newly built element. An existing one only has its
                    // typeface attribute replaced, so its other attributes are kept.
                    if (drawingFont.LatinFontTypeEntity == null)
                    {
                        drawingFont.LatinFontTypeEntity = CreateDrawingTargetFont("latin", targetFont);
                        return;
                    }

                    UpdateTargetFont(drawingFont.LatinFontTypeEntity, targetFont);
                    return;
                case LanguageType.EastAsian:
                    if (drawingFont.EastAsianFontTypeEntity == null)
                    {
                        drawingFont.EastAsianFontTypeEntity = CreateDrawingTargetFont("ea", targetFont);
                        return;
                    }

                    UpdateTargetFont(drawingFont.EastAsianFontTypeEntity, targetFont);
                    return;
                case LanguageType.Bidi:
                    if (drawingFont.ComplexScriptFontTypeEntity == null)
                    {
                        drawingFont.ComplexScriptFontTypeEntity = CreateDrawingTargetFont("cs", targetFont);
                        return;
                    }

                    UpdateTargetFont(drawingFont.ComplexScriptFontTypeEntity, targetFont);
                    return;
            }
        }

        private void UpdateTargetFont(Entity fontName, string newTargetFont)
        {
            var currentTargetFont = fontName.GetAttributeValue("typeface");

            // Skipping an equal typeface avoids rewriting the attribute when the mapped font is
            // already present.
            if (currentTargetFont == newTargetFont)
            {
                return;
            }

            fontName.SetAttribute("typeface", newTargetFont);
        }

        private Entity CreateDrawingTargetFont(string tagName, string newTargetFont)
        {
            var entityBuilder = new EntityBuilder();
            // Builds an empty tag from tagName and "a" that carries only a typeface attribute.
            // E.g. "ea" with Font B gives an element whose typeface is Font B.
            return entityBuilder.EmptyTag(tagName, "a")
                .AddAttribute("typeface", newTargetFont)
                .Build();
        }
    }
}
