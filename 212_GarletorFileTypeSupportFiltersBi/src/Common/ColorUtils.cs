/*
 * Converts hexadecimal color text to System.Drawing colors, lightens or darkens a color by a tint
 * factor, and formats a color as text through its type converter with the invariant culture.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Common
{
    internal static class ColorUtils
    {
        public static Color FromArgb(string argb)
        {
            return Color.FromArgb(int.Parse(argb, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        public static Color FromRgb(string rgb)
        {
            // Prefixes a fully opaque alpha byte, so "00FF00" is parsed as "FF00FF00".
            return FromArgb("FF" + rgb);
        }

        public static Color ApplyTint(Color color, double tint)
        {
            var red = (double)color.R;
            var green = (double)color.G;
            var blue = (double)color.B;

            // A negative tint scales the color toward black: -0.25 turns red 200 into 150. A
            // positive tint moves it toward 255: 0.5 turns 100 into 177.5, which the cast
            // truncates to 177. Alpha is kept unchanged.
            if (tint < 0)
            {
                tint = 1.0 + tint;
                red *= tint;
                green *= tint;
                blue *= tint;
            }
            else
            {
                red = (255.0 - red) * tint + red;
                green = (255.0 - green) * tint + green;
                blue = (255.0 - blue) * tint + blue;
            }

            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }
        
        public static string GetStringRepresentation(Color color)
        {
            return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(null, CultureInfo.InvariantCulture, color);
        }
    }
}
