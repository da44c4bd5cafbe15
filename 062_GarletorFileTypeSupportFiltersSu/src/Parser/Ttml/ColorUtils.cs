using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
    /// <summary>
    /// Reads the colour forms of TTML style attributes.
    /// </summary>
    internal static class ColorUtils
    {
        /// <summary>
        /// Eight hex digits, alpha first.
        /// </summary>
        public static Color FromArgb(string argb)
        {
            return Color.FromArgb(int.Parse(argb, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Six hex digits, fully opaque.
        /// </summary>
        public static Color FromRgb(string rgb)
        {
            return FromArgb("FF" + rgb);
        }

        /// <summary>
        /// "rgb(r,g,b)" or "rgba(r,g,b,a)" with components from 0 to 255; without alpha the colour
        /// is opaque.
        /// </summary>
        public static Color FromRgbaAttributes(string value)
        {
            var start = value.IndexOf('(');
            var end = value.IndexOf(')');
            var components = value.Substring(start + 1, (end < 0 ? value.Length : end) - start - 1)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(component => int.Parse(component.Trim(), CultureInfo.InvariantCulture))
                .ToArray();

            var alpha = components.Length > 3 ? components[3] : 255;
            return Color.FromArgb(alpha, components[0], components[1], components[2]);
        }
    }
}
