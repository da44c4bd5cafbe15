/*
 * Turns DrawingML typeface values into concrete font names by resolving theme font references
 * against the shared ThemeContext. A reference starts with +mn (minor scheme) or +mj (major
 * scheme) and ends with lt, ea or cs for the Latin, East Asian or complex script typeface;
 * anything else passes through unchanged. Callers give run properties, and the run's DrawingFont
 * picks the typeface that fits the source language before the reference is resolved. The variant
 * that includes symbol fonts falls back to the symbol font held in DrawingFormattingContext
 * whenever the run yields null.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class DrawingFontNameService
    {
        private readonly ThemeContext _themeContext;
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly ISourceLanguageProvider _sourceLanguageProvider;

        public DrawingFontNameService(ThemeContext themeContext, DrawingFormattingContext drawingFormattingContext, ISourceLanguageProvider sourceLanguageProvider)
        {
            _themeContext = themeContext;
            _drawingFormattingContext = drawingFormattingContext;
            _sourceLanguageProvider = sourceLanguageProvider;
        }

        public string GetFontNameFromTypeFace(string typeFace)
        {
            // A null typeFace reaches the default case and comes back as null, which lets the
            // null-coalescing fallbacks in GetApplicableFontNameIncludingSymbol work.
            switch (typeFace)
            {
                case "+mn-lt":
                    return _themeContext.MinorFontScheme.LatinTypeFace;
                case "+mn-ea":
                    return _themeContext.MinorFontScheme.EastAsianTypeFace;
                case "+mn-cs":
                    return _themeContext.MinorFontScheme.ComplexScriptTypeFace;
                case "+mj-lt":
                    return _themeContext.MajorFontScheme.LatinTypeFace;
                case "+mj-ea":
                    return _themeContext.MajorFontScheme.EastAsianTypeFace;
                case "+mj-cs":
                    return _themeContext.MajorFontScheme.ComplexScriptTypeFace;
                default:
                    // Plain font names are returned as they are, e.g. "Arial" stays "Arial".
                    return typeFace;
            }
        }

        public string GetApplicableFontName(DrawingRunProperties runProperties)
        {
            return GetApplicableFontName(runProperties.DrawingFont);
        }

        private string GetApplicableFontName(DrawingFont drawingFont)
        {
            // The language choice is left to DrawingFont; this method only resolves the theme
            // reference it returns.
            return GetFontNameFromTypeFace(drawingFont.GetApplicableTypeFace(_sourceLanguageProvider.SourceLanguage));
        }

        public void GetApplicableFontNameIncludingSymbol(DrawingRunProperties runProperties, out string fontName, out string symbolFontName)
        {
            var symbolDrawingFont = _drawingFormattingContext.SymbolDrawingFont;
            // The run's own font is tried first; the context's symbol font is used only when the
            // run's result is null.
            fontName = GetApplicableFontName(runProperties) ?? GetApplicableFontName(symbolDrawingFont);
            // The same order applies here: the run's symbol font type face comes first and the
            // context's is the fallback.
            symbolFontName = GetFontNameFromTypeFace(runProperties.DrawingFont.SymbolFontTypeFace) ?? GetFontNameFromTypeFace(symbolDrawingFont.SymbolFontTypeFace);
        }
    }
}
