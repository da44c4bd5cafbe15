/*
 * Writes a w:rFonts entity with its fonts converted for the target language. Each target font that
 * the conversion introduced is recorded in the font mapping context so the font table can list it.
 * The converted markup is written in every case, whether it changed or not.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    /// <summary>
    /// Writes the fonts of a style (w:rFonts) with the fonts the target language is mapped to; the
    /// fonts used are noted so that the font table can list them.
    /// </summary>
    internal class StylesFontsConsumer
    {
        /// <summary>
        /// Only these four attributes are compared when noting fonts; a font changed in any other
        /// attribute is written but not recorded.
        /// </summary>
        private static readonly string[] FontAttributes = { "w:ascii", "w:hAnsi", "w:eastAsia", "w:cs" };

        private readonly Func<TextWriter> _writer;
        private readonly FontEntityConvertor _fontEntityConvertor;
        private readonly FontMappingContext _fontMappingContext;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        public StylesFontsConsumer(Func<TextWriter> writer, FontEntityConvertor fontEntityConvertor, FontMappingContext fontMappingContext,
            ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _writer = writer;
            _fontEntityConvertor = fontEntityConvertor;
            _fontMappingContext = fontMappingContext;
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        public virtual void Consume(Entity entity)
        {
            var sourceFonts = entity.ToString();
            var targetFonts = _fontEntityConvertor.Convert(sourceFonts);
            // The comparison is on the whole serialized entity; when conversion leaves it
            // unchanged, no font is recorded.
            if (targetFonts != sourceFonts)
            {
                var targetFontsEntity = _parseStringToEntitiesService.GetFirstEntity(targetFonts);
                foreach (var attributeName in FontAttributes)
                {
                    var targetFont = targetFontsEntity?.GetAttributeValue(attributeName);
                    // Example: if w:ascii goes from A to B and w:cs stays C, only B is recorded.
                    // An empty or missing target attribute, or a parse that yields no entity,
                    // records nothing.
                    if (!string.IsNullOrEmpty(targetFont) && targetFont != entity.GetAttributeValue(attributeName))
                    {
                        _fontMappingContext.AddUsedTargetFont(targetFont);
                    }
                }
            }

            _writer().Write(targetFonts);
        }
    }
}
