using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Writes the run properties (w:rPr) of the target text: the formatting group of the tag pairs
    /// being written (the markup of each run property), with the fonts converted for the target
    /// and the direction of the text marked.
    /// </summary>
    internal class FormattingService : IParagraphFormattingBuilder
    {
        private const string RightToLeftTag = "<w:rtl/>";

        private readonly DocxWriterContext _docxWriterContext;
        private readonly StyleContext _styleContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FontEntityConvertor _fontEntityConvertor;
        private readonly LanguageService _languageService;

        public FormattingService(DocxWriterContext docxWriterContext, StyleContext styleContext, GarletorFrameworkService garletorFrameworkService,
            FontEntityConvertor fontEntityConvertor, LanguageService languageService)
        {
            _docxWriterContext = docxWriterContext;
            _styleContext = styleContext;
            _garletorFrameworkService = garletorFrameworkService;
            _fontEntityConvertor = fontEntityConvertor;
            _languageService = languageService;
        }

        /// <summary>
        /// The w:rPr of a run written now: the current formatting group and the given extra run
        /// properties. Left-to-right text of a right-to-left target loses its w:rtl, right-to-left
        /// text gets one. An empty string when there is nothing to write.
        /// </summary>
        public virtual string GetFormattingIfExist(bool hasLtrAttribute, List<string> extraFormatting = null)
        {
            var formatting = new List<string>(_docxWriterContext.PeekFormattingGroup());
            if (extraFormatting != null)
            {
                formatting.AddRange(extraFormatting.Where(item => !formatting.Contains(item)));
            }

            var isRightToLeftTarget = _languageService.IsTargetLangType(LanguageType.Bidi);
            formatting.RemoveAll(item => item.StartsWith("<w:rtl", System.StringComparison.Ordinal));
            if (isRightToLeftTarget && !hasLtrAttribute)
            {
                formatting.Add(RightToLeftTag);
            }

            if (formatting.Count == 0)
            {
                return string.Empty;
            }

            var runProperties = new StringBuilder("<w:rPr>");
            foreach (var item in formatting)
            {
                runProperties.Append(_fontEntityConvertor.Convert(item));
            }

            return runProperties.Append("</w:rPr>").ToString();
        }

        /// <summary>
        /// The paragraph properties (w:pPr) written for the inner markup they were read with; the
        /// fonts of the paragraph mark are those of the target. An empty string when there is none.
        /// </summary>
        public virtual string GetParagraphFormattingIfExists(IList<Entity> entities)
        {
            if (entities == null || entities.Count == 0)
            {
                return string.Empty;
            }

            var paragraphProperties = new StringBuilder("<w:pPr>");
            foreach (var entity in entities)
            {
                paragraphProperties.Append(entity.Name == "w:rFonts" ? _fontEntityConvertor.Convert(entity.ToString()) : entity.ToString());
            }

            return paragraphProperties.Append("</w:pPr>").ToString();
        }

        public virtual bool IsSourceLangType(LanguageType languageType)
        {
            return _languageService.IsSourceLangType(languageType);
        }

        /// <summary>
        /// Whether the font is a symbol font, whose characters are written as symbols.
        /// </summary>
        public virtual bool IsSpecialFont(string fontName)
        {
            return !string.IsNullOrEmpty(fontName) &&
                   SymbolFontsConstants.SymbolFonts.Any(symbolFont => string.Equals(symbolFont, fontName, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The right-to-left markers of a right-to-left source are dropped for a target that is not
        /// written right to left.
        /// </summary>
        public virtual bool ShouldSkipBidirectionalEntity()
        {
            return _languageService.SourceIsBidiAndTargetIsOther();
        }
    }
}
