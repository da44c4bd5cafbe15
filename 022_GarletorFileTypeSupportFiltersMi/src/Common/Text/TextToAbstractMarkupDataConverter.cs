using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text
{
    /// <summary>
    /// Turns text read from a workbook into bilingual markup and back: text in a symbol font
    /// becomes one placeholder for each character (carrying the font of the symbol font context),
    /// other text plain text with placeholders for the hyphens and special characters. The text
    /// of such a placeholder is what it stands for.
    /// </summary>
    internal class TextToAbstractMarkupDataConverter
    {
        private readonly SymbolFontContext _symbolFontContext;
        private readonly StringsSpecialCharactersConvertor _specialCharactersConvertor;
        private readonly SymbolFontConverter _symbolFontConverter;

        /// <summary>
        /// The formatting mapper is not needed here: the font of a symbol placeholder is kept in
        /// its metadata, not as formatting.
        /// </summary>
        public TextToAbstractMarkupDataConverter(SymbolFontContext symbolFontContext,
            StringsSpecialCharactersConvertor specialCharactersConvertor, SymbolFontConverter symbolFontConverter,
            FormattingMapper formattingMapper)
        {
            _symbolFontContext = symbolFontContext;
            _specialCharactersConvertor = specialCharactersConvertor;
            _symbolFontConverter = symbolFontConverter;
        }

        public virtual List<IAbstractMarkupData> ConvertText(string text)
        {
            return _specialCharactersConvertor.ConvertText(text);
        }

        public virtual List<IAbstractMarkupData> ConvertText(string text, string fontName)
        {
            if (!_symbolFontConverter.TryConvertToPlaceholders(text, fontName, out var placeholders))
            {
                return ConvertText(text);
            }

            var runProperties = _symbolFontContext.GetRunPropertiesForDrawingFont();
            foreach (var placeholder in placeholders)
            {
                SetFontMetadata(placeholder, runProperties);
            }

            return placeholders.OfType<IAbstractMarkupData>().ToList();
        }

        /// <summary>
        /// The text a placeholder stands for: a symbol character, a special character or the
        /// escape of a hyphen; empty for any other tag.
        /// </summary>
        public virtual string ExtractText(IAbstractTag tag)
        {
            var properties = tag.TagProperties;
            if (properties.MetaDataContainsKey("Symbol"))
            {
                return properties.GetMetaData("Symbol");
            }

            if (properties.MetaDataContainsKey(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey))
            {
                return properties.GetMetaData(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey);
            }

            if (properties.MetaDataContainsKey(QuickTagMetadataRepository.ExcelTextMetaKey))
            {
                return properties.GetMetaData(QuickTagMetadataRepository.ExcelTextMetaKey);
            }

            return string.Empty;
        }

        private static void SetFontMetadata(IAbstractTag placeholder, RunProperties runProperties)
        {
            if (!string.IsNullOrEmpty(runProperties.FontName))
            {
                placeholder.TagProperties.SetMetaData("name", runProperties.FontName);
            }

            if (runProperties.FontCharSet != null)
            {
                placeholder.TagProperties.SetMetaData("charset", runProperties.FontCharSet.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (runProperties.FontFamily != null)
            {
                placeholder.TagProperties.SetMetaData("family", runProperties.FontFamily.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
