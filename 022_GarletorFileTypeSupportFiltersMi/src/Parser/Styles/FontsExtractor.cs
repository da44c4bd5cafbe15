/*
 * Builds the list of fonts of the styles part from its XML, one Font per font element in order, so
 * a font's position is the index that cell formats give as fontId. ExtractFont reads each child's
 * val attribute into the matching Font value through tolerant parsers. A value that fails to parse
 * is left unset or falls back to a default. ExtractColor reads a color element's attributes into a
 * FontColor.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// Reads the fonts of the styles part (fonts/font), in their order there.
    /// </summary>
    internal class FontsExtractor
    {
        public Fonts ExtractFonts(XElement stylesXmlRoot)
        {
            var fonts = new Fonts();
            // Elements are matched by local name only. A null root, or a styles part without
            // fonts, gives an empty list.
            var fontsElement = stylesXmlRoot?.Elements().FirstOrDefault(e => e.Name.LocalName == StylesConstants.Fonts);
            if (fontsElement == null)
            {
                return fonts;
            }

            foreach (var fontElement in fontsElement.Elements().Where(e => e.Name.LocalName == StylesConstants.Font))
            {
                fonts.AddFont(ExtractFont(fontElement));
            }

            return fonts;
        }

        /// <summary>
        /// Unknown child elements are skipped; a boolean element without a value means on.
        /// </summary>
        public Font ExtractFont(XElement fontElement)
        {
            var font = new Font();
            // If a font element has the same child twice, the later value wins.
            foreach (var element in fontElement.Elements())
            {
                // This is null when the child has no val attribute; each case below decides what
                // that means.
                var value = (string)element.Attribute(StylesConstants.Value);
                switch (element.Name.LocalName)
                {
                    case StylesConstants.Bold:
                        font.Bold = ParseBoolean(value);
                        break;
                    case StylesConstants.Italic:
                        font.Italic = ParseBoolean(value);
                        break;
                    case StylesConstants.StrikeThrough:
                        font.StrikeThrough = ParseBoolean(value);
                        break;
                    case StylesConstants.Underline:
                        // No val, or one that names no style, gives single; names are matched
                        // ignoring case.
                        font.Underline = value == null ? UnderlineStyle.single : ParseEnum(value, UnderlineStyle.single);
                        break;
                    case StylesConstants.Size:
                        // A size that does not parse, such as "11pt", leaves Size unset.
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var size))
                        {
                            font.Size = size;
                        }
                        break;
                    case StylesConstants.Color:
                        font.Color = ExtractColor(element);
                        break;
                    case StylesConstants.Name:
                        // Quotes are removed, so a name written in quotes ends up as the plain
                        // name.
                        font.Name = value?.Replace("\"", string.Empty);
                        break;
                    case StylesConstants.VerticalTextAlignment:
                        // Without a val the alignment stays unset; an unknown value gives
                        // baseline.
                        if (value != null)
                        {
                            font.VerticalTextAlignment = ParseEnum(value, VerticalTextAlignment.baseline);
                        }
                        break;
                    case StylesConstants.Family:
                        font.Family = ParseInteger(value);
                        break;
                    case StylesConstants.Scheme:
                        // As with alignment, no val leaves the scheme unset, and an unknown value
                        // gives none.
                        if (value != null)
                        {
                            font.Scheme = ParseEnum(value, FontScheme.none);
                        }
                        break;
                    case StylesConstants.CharSet:
                        font.CharSet = ParseInteger(value);
                        break;
                }
            }

            return font;
        }

        public static FontColor ExtractColor(XElement colorElement)
        {
            var fontColor = new FontColor();
            // Attributes are matched by local name, and unknown ones are skipped. The rgb value is
            // kept as written.
            foreach (var attribute in colorElement.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case StylesConstants.AutoColor:
                        fontColor.Auto = ParseBoolean(attribute.Value);
                        break;
                    case StylesConstants.Rgb:
                        fontColor.Rgb = attribute.Value;
                        break;
                    case StylesConstants.ThemeColor:
                        // The theme index is unsigned, so a negative or non-numeric value leaves
                        // Theme unset. A tint that does not parse likewise leaves Tint unset.
                        if (uint.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var theme))
                        {
                            fontColor.Theme = theme;
                        }
                        break;
                    case StylesConstants.Tint:
                        if (double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var tint))
                        {
                            fontColor.Tint = tint;
                        }
                        break;
                    case StylesConstants.Indexed:
                        fontColor.Indexed = ParseInteger(attribute.Value);
                        break;
                }
            }

            return fontColor;
        }

        /// <summary>
        /// An xsd:boolean: "1" and "true" are on, "0" and "false" off; no value means on.
        /// </summary>
        private static bool ParseBoolean(string value)
        {
            // For example, "TRUE" is on, but "yes" and "0" are off.
            return value == null || value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        private static int? ParseInteger(string value)
        {
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : null;
        }

        private static T ParseEnum<T>(string value, T fallback) where T : struct
        {
            // Names are matched ignoring case; the fallback is used when the value does not parse.
            return Enum.TryParse(value, true, out T result) ? result : fallback;
        }
    }
}
