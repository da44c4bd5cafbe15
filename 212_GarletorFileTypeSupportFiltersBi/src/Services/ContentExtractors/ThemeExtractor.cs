/*
 * Reads a theme part and records its color scheme colors in ThemeContext. PrepareNewTheme runs
 * before any reading. Every clrScheme element the reader meets is then loaded and passed, with the
 * same context, to ColorSchemeExtractor.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors
{
    internal class ThemeExtractor
    {
        private readonly ColorSchemeExtractor _colorSchemeExtractor;
        private readonly ThemeContext _themeContext;

        public ThemeExtractor(ColorSchemeExtractor colorSchemeExtractor, ThemeContext themeContext)
        {
            _colorSchemeExtractor = colorSchemeExtractor;
            _themeContext = themeContext;
        }

        public void ExtractTheme(ThemePart themeDefinitionsPart)
        {
            // Called once per part, before any color from it is added.
            _themeContext.PrepareNewTheme();
            using (var reader = OpenXmlReader.Create(themeDefinitionsPart))
            {
                while (reader.Read())
                {
                    if (reader.LocalName == "clrScheme")
                    {
                        var colorScheme = reader.LoadCurrentElement();
                        _colorSchemeExtractor.Extract(colorScheme, _themeContext);
                    }
                }
            }
        }
    }
}
