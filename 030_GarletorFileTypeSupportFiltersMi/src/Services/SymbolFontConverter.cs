/*
 * Turns text set in one of the known symbol fonts into placeholder tags, one per character. Each
 * placeholder carries the font and the character in its tag content, shows "symbol" as its display
 * text, and stores the character as metadata.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class SymbolFontConverter
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public SymbolFontConverter(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool TryConvertToPlaceholders(string text, string fontName, out List<Framework.BilingualApi.IPlaceholderTag> placeholders)
        {
            // Null or empty text, or a font not on the list, returns false and a null list, not an
            // empty one.
            if (string.IsNullOrEmpty(text) || !SymbolFontsConstants.SymbolFonts.Contains(fontName))
            {
                placeholders = null;
                return false;
            }

            placeholders = new List<Framework.BilingualApi.IPlaceholderTag>();

            // This loops over UTF-16 chars, so "ab" gives two placeholders, and a character
            // outside the Basic Multilingual Plane also gives two.
            foreach (var character in text)
            {
                string tagContent = string.Format("<symbol font=\"{0}\" value=\"{1}\"/>", fontName, character);
                var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
                placeholder.Properties.DisplayText = "symbol";

                // The invariant culture keeps the stored character independent of the current
                // culture.
                placeholder.Properties.SetMetaData("Symbol", character.ToString(CultureInfo.InvariantCulture));

                placeholders.Add(placeholder);
            }

            return true;
        }
    }
}
