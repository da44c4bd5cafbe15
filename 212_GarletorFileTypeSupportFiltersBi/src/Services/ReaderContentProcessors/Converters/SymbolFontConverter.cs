/*
 * Turns text written in a symbol font into one placeholder per character, or returns false so the
 * caller can convert the text another way.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors.Converters
{
    internal class SymbolFontConverter
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public SymbolFontConverter(IGarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool TryConvertToPlaceholders(string text, string fontName, out List<IPlaceholderTag> placeholders)
        {
            // Returns false with a null list when the text is null or empty, or when the font is
            // not in SymbolFonts.
            if (string.IsNullOrEmpty(text) || !SymbolFontsConstants.SymbolFonts.Contains(fontName))
            {
                placeholders = null;
                return false;
            }

            placeholders = new List<IPlaceholderTag>();
            // Iterates UTF-16 chars, so a surrogate pair yields two placeholders. "ab" in font F
            // gives two placeholders, with content <symbol font="F" value="a"/> and the same with
            // b. Each shows the text symbol and keeps its character under SymbolFontMetaKey.
            foreach (var c in text)
            {
                var placeholderContent = string.Format(CultureInfo.InvariantCulture,
                    "<symbol font=\"{0}\" value=\"{1}\"/>", fontName, c);

                var charPlaceholder = _garletorFrameworkService.CreatePlaceholder(placeholderContent);
                charPlaceholder.Properties.DisplayText = "symbol";
                charPlaceholder.Properties.SetMetaData(SymbolFontsConstants.SymbolFontMetaKey, c.ToString(CultureInfo.InvariantCulture));
                placeholders.Add(charPlaceholder);
            }

            return true;
        }
    }
}
