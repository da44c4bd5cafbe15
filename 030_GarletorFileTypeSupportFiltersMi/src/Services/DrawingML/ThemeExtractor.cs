/*
 * Hands a theme document's root element to the color scheme extractor and then to the font scheme
 * extractor, passing both the namespace that the namespace provider finds in the document.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    /// <summary>
    /// Reads a theme part's colors and fonts into the theme being prepared.
    /// </summary>
    internal class ThemeExtractor
    {
        private readonly ThemeNamespaceProvider _themeNamespaceProvider;
        private readonly ColorSchemeExtractor _colorSchemeExtractor;
        private readonly FontSchemeExtractor _fontSchemeExtractor;

        public ThemeExtractor(ThemeNamespaceProvider themeNamespaceProvider, ColorSchemeExtractor colorSchemeExtractor, FontSchemeExtractor fontSchemeExtractor)
        {
            _themeNamespaceProvider = themeNamespaceProvider;
            _colorSchemeExtractor = colorSchemeExtractor;
            _fontSchemeExtractor = fontSchemeExtractor;
        }

        public virtual void ExtractTheme(XDocument themeDocument)
        {
            // A null document or one without a root is skipped without throwing, and nothing is
            // extracted from it.
            if (themeDocument?.Root == null)
            {
                return;
            }

            // The namespace is looked up once and shared, so both extractors read elements in the
            // same namespace.
            var xmlNamespace = _themeNamespaceProvider.GetThemeNamespace(themeDocument);
            _colorSchemeExtractor.Extract(themeDocument.Root, xmlNamespace);
            _fontSchemeExtractor.Extract(themeDocument.Root, xmlNamespace);
        }
    }
}
