/*
 * Converts between Color and text for color formatting items; ColorToString writes forms that
 * ParseColor reads back.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// A formatting whose value is a color. Its text is the name of a named color, else "R,G,B" (or "A,R,G,B" when not opaque);
    /// it is read from those forms, from a signed ARGB integer and from hexadecimal "RRGGBB" or "AARRGGBB" (with or without '#').
    /// </summary>
    [Serializable]
    public abstract class AbstractColorFormatting : AbstractFormattingItem
    {
        protected AbstractColorFormatting()
        {
        }

        protected AbstractColorFormatting(Color value)
        {
            Value = value;
        }

        public Color Value { get; set; }

        public override string StringValue
        {
            get => ColorToString(Value);
            set => Value = ParseColor(value);
        }

        public static string ColorToString(Color color)
        {
            if (color.IsNamedColor)
            {
                return color.Name;
            }
            // A color made by FromArgb is not named even if its channels match a named color, so
            // opaque red built that way becomes "255,0,0", and FromArgb(128, 255, 0, 0) becomes
            // "128,255,0,0".
            return color.A == 255
                ? string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", color.R, color.G, color.B)
                : string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", color.A, color.R, color.G, color.B);
        }

        public static Color ParseColor(string value)
        {
            // Null or blank text gives Color.Empty instead of an error.
            if (string.IsNullOrWhiteSpace(value))
            {
                return Color.Empty;
            }
            value = value.Trim();
            // Three or four comma-separated parts are read as R,G,B or A,R,G,B. A part outside 0
            // to 255 makes FromArgb throw, and a part that is not a number makes int.Parse throw.
            var parts = value.Split(',');
            if (parts.Length == 3)
            {
                return Color.FromArgb(ParseByte(parts[0]), ParseByte(parts[1]), ParseByte(parts[2]));
            }
            if (parts.Length == 4)
            {
                return Color.FromArgb(ParseByte(parts[0]), ParseByte(parts[1]), ParseByte(parts[2]), ParseByte(parts[3]));
            }
            // This is tried before hex, so "112233" is read as the decimal 112233 (0x0001B669,
            // alpha 0). Write "#112233" to get hex, because '#' makes this parse fail.
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var argb))
            {
                return Color.FromArgb(argb);
            }
            var hex = value.TrimStart('#');
            if ((hex.Length == 6 || hex.Length == 8) && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var parsed))
            {
                // Six digits get alpha 0xFF; eight digits keep their own alpha, so "#80FF0000"
                // gives alpha 128.
                return Color.FromArgb(hex.Length == 6 ? (int)(parsed | 0xFF000000) : (int)parsed);
            }
            var named = Color.FromName(value);
            if (named.IsKnownColor)
            {
                return named;
            }
            throw new FormatException("Not a color: " + value);
        }

        private static int ParseByte(string text) => int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }
}
