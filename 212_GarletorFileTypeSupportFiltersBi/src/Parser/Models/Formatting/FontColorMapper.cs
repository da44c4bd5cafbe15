using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting
{
    internal class FontColorMapper
    {
        private static readonly Color DefaultColor = Color.Black;

        private readonly ThemeContext _themeContext;
        private readonly StylesContext _stylesContext;

        public FontColorMapper(ThemeContext themeContext, StylesContext stylesContext)
        {
            _themeContext = themeContext;
            _stylesContext = stylesContext;
        }

        /// <summary>
        /// Maps a font color to a System.Drawing.Color.
        /// </summary>
        /// <param name="fontColor">A font color object.</param>
        /// <returns>The corresponding System.Drawing.Color based on the font color object's info (theme, tint etc.)</returns>
        public Color MapFontColorToDrawingColor(FontColor fontColor)
        {
            // The steps run in a fixed order: the base colour from rgb or theme, then the tint,
            // then the indexed lookup. A known indexed colour replaces the result and drops any
            // tint applied before it.
            var color = ExtractColor(fontColor);

            if (fontColor.Tint.HasValue)
            {
                color = ColorUtils.ApplyTint(color, fontColor.Tint.Value);
            }

            if (fontColor.Indexed.HasValue)
            {
                // An unknown index leaves the tinted or theme colour in place rather than failing.
                if (_stylesContext.TryGetIndexedColor(fontColor.Indexed.Value, out string rgb))
                {
                    color = ColorUtils.FromArgb(rgb);
                }
            }

            return color;
        }

        /// <summary>
        /// Resets the font color's properties to the rgb variant.
        /// Use this method when you need to convert font colors to the simpler rgb format.
        /// </summary>
        /// <param name="fontColor">A font color instance.</param>
        public void ConvertFontColorToRgb(FontColor fontColor)
        {
            if (fontColor == null)
            {
                return;
            }

            var color = MapFontColorToDrawingColor(fontColor);
            // Color.Name gives hex digits for colours built from ARGB values, which are
            // upper-cased so the stored value is the same in any culture.
            fontColor.Rgb = color.Name.ToUpper(CultureInfo.InvariantCulture);
            // Clear runs after Rgb is set, so the new rgb value is expected to survive it while
            // theme, tint and index are dropped.
            fontColor.Clear();    // clear unnecessary fields
        }

        private Color ExtractColor(FontColor fontColor)
        {
            // Rgb takes precedence over theme; with neither set the colour falls back to black.
            return !string.IsNullOrEmpty(fontColor.Rgb) ? 
                ColorUtils.FromArgb(fontColor.Rgb) : 
                !fontColor.Theme.HasValue ? DefaultColor : ExtractThemeColor(fontColor);
        }

        private Color ExtractThemeColor(FontColor fontColor)
        {
            if (!fontColor.Theme.HasValue)
            {
                return DefaultColor;
            }

            var themeIndex = AdjustedSpreadSheetMLThemeIndex(fontColor.Theme.Value);
            var rgb = _themeContext.GetThemeColor(themeIndex);

            // An empty theme entry falls back to black instead of throwing.
            return string.IsNullOrEmpty(rgb) ? DefaultColor : ColorUtils.FromRgb(rgb);
        }

        /// <summary>
        /// 0 and 1 are swapped, as are 2 and 3; every other index passes through unchanged.
        /// </summary>
        private static int AdjustedSpreadSheetMLThemeIndex(uint themeIndex)
        {
            // SpreadsheetML supports 12 color theme elements of which 
            // the first 4 are 'window colors' ordered to deliberately interleave the dark/light thelme color
            // so we need to swap the first and second color theme indexes
            if (themeIndex == 0)
            {
                themeIndex = 1;
            }
            else if (themeIndex == 1)
            {
                themeIndex = 0;
            }
            else if (themeIndex == 2)
            {
                themeIndex = 3;
            }
            else if (themeIndex == 3)
            {
                themeIndex = 2;
            }

            return (int) themeIndex;
        }
    }
}
