using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Writes the fonts of a run (w:rFonts) for the target: each font attribute is mapped by the
    /// font mapping rules of the target language, and a run of a complex script target gets the
    /// hint that its text is complex script.
    /// </summary>
    internal class FontEntityConvertor
    {
        private static readonly string[] FontAttributes = { "w:ascii", "w:hAnsi", "w:eastAsia", "w:cs" };

        private readonly LanguageService _languageService;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly FontMappingRulesInterpreter _fontMappingRulesInterpreter;

        public FontEntityConvertor(LanguageService languageService, ParseStringToEntitiesService parseStringToEntitiesService,
            FontMappingRulesInterpreter fontMappingRulesInterpreter)
        {
            _languageService = languageService;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _fontMappingRulesInterpreter = fontMappingRulesInterpreter;
        }

        /// <summary>
        /// The fonts markup for the target; markup of any other element is returned as it is.
        /// </summary>
        public virtual string Convert(string fontsMarkup)
        {
            var font = _parseStringToEntitiesService.GetFirstEntity(fontsMarkup);
            if (font == null || font.Name != "w:rFonts")
            {
                return fontsMarkup;
            }

            if (_fontMappingRulesInterpreter.CanApplyFontMapping())
            {
                foreach (var attributeName in FontAttributes)
                {
                    var sourceFont = font.GetAttributeValue(attributeName);
                    if (sourceFont == null)
                    {
                        continue;
                    }

                    var targetFont = _fontMappingRulesInterpreter.GetFontMapValue(sourceFont);
                    if (!string.IsNullOrEmpty(targetFont))
                    {
                        font.SetAttribute(attributeName, targetFont);
                    }
                }
            }

            if (_languageService.IsTargetLangType(LanguageType.Bidi))
            {
                AddHintAttribute(font);
            }

            return font.ToString();
        }

        /// <summary>
        /// Marks the run's text as complex script (w:hint="cs").
        /// </summary>
        protected virtual void AddHintAttribute(Entity font)
        {
            font.AddOrSetAttribute("w:hint", "cs");
        }
    }
}
