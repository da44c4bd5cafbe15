using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    /// <summary>
    /// Colors from the hexadecimal values of Office Open XML parts, and their tints.
    /// </summary>
    internal static class ColorUtils
    {
        /// <summary>
        /// Eight hexadecimal digits, alpha first ("FF0000FF" is opaque blue); six digits are taken
        /// as opaque.
        /// </summary>
        public static Color FromArgb(string argb)
        {
            return argb.Length == 6 ? FromRgb(argb) : Color.FromArgb(int.Parse(argb, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Six hexadecimal digits, opaque ("00FF00" is green).
        /// </summary>
        public static Color FromRgb(string rgb)
        {
            return Color.FromArgb(int.Parse("FF" + rgb, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A tint from -1 to 1: below 0 darkens toward black by that share, above 0 lightens
        /// toward white; alpha is kept.
        /// </summary>
        public static Color ApplyTint(Color color, double tint)
        {
            double red = color.R, green = color.G, blue = color.B;
            if (tint < 0)
            {
                var factor = 1.0 + tint;
                red *= factor;
                green *= factor;
                blue *= factor;
            }
            else
            {
                red += (255.0 - red) * tint;
                green += (255.0 - green) * tint;
                blue += (255.0 - blue) * tint;
            }

            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// The color as the framework's text color formatting writes it ("255, 0, 0" for red).
        /// </summary>
        public static string GetStringRepresentation(Color color)
        {
            return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(null, CultureInfo.InvariantCulture, color);
        }
    }
}
