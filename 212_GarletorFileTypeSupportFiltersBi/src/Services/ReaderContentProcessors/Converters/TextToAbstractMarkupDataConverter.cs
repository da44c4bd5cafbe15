/*
 * Converts run text into markup items for a given font. ConvertText first asks SymbolFontConverter
 * for one placeholder per character, and when that declines, the text goes to
 * SpecialCharactersConvertor instead. Symbol placeholders then receive font name, charset and
 * family metadata taken from the run properties that SymbolFontContext supplies.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors.Converters
{
    internal class TextToAbstractMarkupDataConverter
    {
        private readonly SymbolFontContext _symbolFontContext;
        private readonly SpecialCharactersConvertor _specialCharactersConvertor;
        private readonly SymbolFontConverter _symbolFontConverter;

        public TextToAbstractMarkupDataConverter(SymbolFontContext symbolFontContext,
            SpecialCharactersConvertor stringsSpecialCharactersConvertor, SymbolFontConverter symbolFontConverter)
        {
            _symbolFontContext = symbolFontContext;
            _specialCharactersConvertor = stringsSpecialCharactersConvertor;
            _symbolFontConverter = symbolFontConverter;
        }

        public virtual List<IAbstractMarkupData> ConvertText(string text, string fontName)
        {
            // Empty text, or a font outside the symbol font list, takes this branch.
            if (!_symbolFontConverter.TryConvertToPlaceholders(text, fontName, out var placeholders))
            {
                return _specialCharactersConvertor.ConvertText(text);
            }

            foreach (var placeholder in placeholders)
            {
                // GetRunPropertiesForDrawingFont is called once per placeholder, so three
                // characters mean three calls.
                var runProperties = _symbolFontContext.GetRunPropertiesForDrawingFont();
                SetMetadata(placeholder, runProperties);
            }

            // OfType returns the placeholders as IAbstractMarkupData in their original order.
            return placeholders.OfType<IAbstractMarkupData>().ToList();
        }

        private void SetMetadata(IAbstractTag placeholder, RunProperties runProperties)
        {
            // Each key is written only when its value is present: an empty FontName, or a null
            // FontCharSet or FontFamily, leaves that key unset. Numbers are written with the
            // invariant culture, so a charset of 2 is stored as "2".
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
