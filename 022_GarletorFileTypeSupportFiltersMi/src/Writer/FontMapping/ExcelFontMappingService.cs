using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.FontMapping
{
    /// <summary>
    /// Maps the name of a font of the workbook to the font the font mapping settings give for the
    /// target language.
    /// </summary>
    internal class ExcelFontMappingService
    {
        private readonly FontMappingRulesInterpreter _fontMappingRulesInterpreter;

        public ExcelFontMappingService(FontMappingRulesInterpreter fontMappingRulesInterpreter)
        {
            _fontMappingRulesInterpreter = fontMappingRulesInterpreter;
        }

        /// <summary>
        /// False when font mapping does not apply or no rule changes the font.
        /// </summary>
        public bool TryMapFont(string sourceFontName, out string targetFontName)
        {
            targetFontName = null;
            if (string.IsNullOrWhiteSpace(sourceFontName) || !_fontMappingRulesInterpreter.CanApplyFontMapping())
            {
                return false;
            }

            var mappedFontName = _fontMappingRulesInterpreter.GetFontMapValue(sourceFontName);
            if (string.IsNullOrWhiteSpace(mappedFontName) || mappedFontName == sourceFontName)
            {
                return false;
            }

            targetFontName = mappedFontName;
            return true;
        }
    }
}
