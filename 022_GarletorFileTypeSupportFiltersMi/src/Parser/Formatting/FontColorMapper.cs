using System.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting
{
    /// <summary>
    /// Resolves a font color (ARGB value, theme color with tint, palette index or automatic) to
    /// the color it shows as.
    /// </summary>
    internal class FontColorMapper
    {
        private static readonly Color DefaultColor = Color.Black;

        /// <summary>
        /// SpreadsheetML numbers the theme colors light before dark for the first two pairs (0 is
        /// lt1, 1 is dk1, 2 is lt2, 3 is dk2); the accents and hyperlink colors follow in theme
        /// order.
        /// </summary>
        private static readonly ThemeColorType[] ThemeColorsByIndex =
        {
            ThemeColorType.Light1, ThemeColorType.Dark1, ThemeColorType.Light2, ThemeColorType.Dark2,
            ThemeColorType.Accent1, ThemeColorType.Accent2, ThemeColorType.Accent3, ThemeColorType.Accent4,
            ThemeColorType.Accent5, ThemeColorType.Accent6, ThemeColorType.Hyperlink, ThemeColorType.FollowedHyperlink
        };

        private readonly ThemeContext _themeContext;
        private readonly StylesContext _stylesContext;

        public FontColorMapper(ThemeContext themeContext, StylesContext stylesContext)
        {
            _themeContext = themeContext;
            _stylesContext = stylesContext;
        }

        /// <summary>
        /// A palette index wins over the other values; an ARGB value over a theme color. The tint
        /// lightens or darkens the theme or ARGB color. An automatic color is black.
        /// </summary>
        public Color MapFontColorToDrawingColor(FontColor fontColor)
        {
            if (fontColor.Indexed.HasValue && _stylesContext.TryGetIndexedColor(fontColor.Indexed.Value, out var argb))
            {
                return ColorUtils.FromArgb(argb);
            }

            var color = !string.IsNullOrEmpty(fontColor.Rgb)
                ? ColorUtils.FromArgb(fontColor.Rgb)
                : fontColor.Theme.HasValue ? GetThemeColor(fontColor.Theme.Value) : DefaultColor;

            return fontColor.Tint.HasValue ? ColorUtils.ApplyTint(color, fontColor.Tint.Value) : color;
        }

        private Color GetThemeColor(uint themeIndex)
        {
            if (themeIndex >= ThemeColorsByIndex.Length)
            {
                return DefaultColor;
            }

            var rgb = _themeContext.GetThemeColor(ThemeColorsByIndex[themeIndex]);
            return string.IsNullOrEmpty(rgb) ? DefaultColor : ColorUtils.FromRgb(rgb);
        }
    }
}
