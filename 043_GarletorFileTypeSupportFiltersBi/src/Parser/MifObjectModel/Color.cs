/*
 * Models a color catalog entry as a tag plus optional CMYK percentages and converts it to a
 * System.Drawing color. GetFrameworkColor computes RGB when all four components are set and
 * otherwise tries the tag as a known color name. Any failure during conversion yields null.
 */
using System;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class Color
    {
        public string ColorTag { get; set; }

        public double? ColorCyan { get; set; }
        public double? ColorMagenta { get; set; }
        public double? ColorYellow { get; set; }
        public double? ColorBlack { get; set; }

        /// <summary>
        /// Averages each component with the other color's, so cyan 40 and 60 give 50. If either
        /// side lacks a component, lifted nullable arithmetic leaves that component null.
        /// </summary>
        public void Merge(Color color)
        {
            ColorCyan = (ColorCyan + color.ColorCyan) / 2;
            ColorMagenta = (ColorMagenta + color.ColorMagenta) / 2;
            ColorYellow = (ColorYellow + color.ColorYellow) / 2;
            ColorBlack = (ColorBlack + color.ColorBlack) / 2;
        }

        public System.Drawing.Color? GetFrameworkColor()
        {
            try
            {
                var cyan = ColorCyan;
                var magenta = ColorMagenta;
                var yellow = ColorYellow;
                var black = ColorBlack;

                if (cyan == null || magenta == null || yellow == null || black == null)
                {
                    return GuessColorFromName(ColorTag);
                }

                // Each channel is 255 scaled by the missing ink and then by the missing black, so
                // cyan 50 with black 50 gives 255*50/100*50/100 = 63.75, which rounds to 64.
                // Components outside 0 to 100 produce channels that FromArgb rejects, and the
                // catch returns null.
                var r = Convert.ToInt32(255 * (100 - cyan.Value) / 100 * (100 - black.Value) / 100);
                var g = Convert.ToInt32(255 * (100 - magenta.Value) / 100 * (100 - black.Value) / 100);
                var b = Convert.ToInt32(255 * (100 - yellow.Value) / 100 * (100 - black.Value) / 100);

                return System.Drawing.Color.FromArgb(r, g, b);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static System.Drawing.Color? GuessColorFromName(string name)
        {
            var color = System.Drawing.Color.FromName(name);

            // FromName returns a zero-alpha color for an unrecognised name, so alpha 0 is read as
            // no match.
            if (color.A != 0)
            {
                return color;
            }

            return null;
        }

        public Color Clone()
        {
            return new Color
            {
                ColorBlack = ColorBlack,
                ColorCyan = ColorCyan,
                ColorMagenta = ColorMagenta,
                ColorTag = ColorTag,
                ColorYellow = ColorYellow
            };
        }
    }
}
