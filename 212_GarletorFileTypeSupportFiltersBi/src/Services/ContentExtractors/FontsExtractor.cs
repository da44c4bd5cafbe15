/*
 * Builds Font models from SpreadsheetML font elements. ExtractFonts turns each child of a fonts
 * element into a Font in document order. ExtractFont, which is also called directly for run
 * properties, maps recognised children such as b, sz, color and rFont onto Font properties and
 * ignores the rest. Most values come from the unnamespaced val attribute through
 * GetValueAttribute. For attribute-less elements such as <b/> that gives a null Value, which
 * ParseStringToBool and the underline case take as the element's default meaning.
 */
using System;
using System.Globalization;
using DocumentFormat.OpenXml;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors
{
    internal class FontsExtractor
    {
        public Fonts ExtractFonts(OpenXmlElement fontsXmlElement)
        {
            var fonts = new Fonts();

            foreach (var element in fontsXmlElement)
            {
                var font = ExtractFont(element);
                fonts.AddFont(font);
            }

            return fonts;
        }

        /// <summary>
        /// Children are applied in order, so when both name and rFont appear, the later one decides
        /// Name. Numbers are parsed with the invariant culture, so sz="11.5" gives 11.5 under any
        /// thread culture.
        /// </summary>
        public Font ExtractFont(OpenXmlElement fontXmlElement)
        {
            var font = new Font();

            foreach (var element in fontXmlElement)
            {
                var elementName = element.LocalName;
                switch (elementName)
                {
                    case "b":
                        font.Bold = ParseStringToBool(GetValueAttribute(element).Value);

                        break;
                    case "i":
                        font.Italic = ParseStringToBool(GetValueAttribute(element).Value);

                        break;
                    case "u":
                        // A u element with no val means single underline; otherwise its val names the style.
                        var underline = GetValueAttribute(element).Value;
                        font.Underline = underline == null ? UnderlineStyle.single : EnumUtils.ParseEnum<UnderlineStyle>(underline);

                        break;
                    case "strike":
                        font.StrikeThrough = ParseStringToBool(GetValueAttribute(element).Value);

                        break;
                    case "sz":
                        font.Size = double.Parse(GetValueAttribute(element).Value, CultureInfo.InvariantCulture);

                        break;
                    case "color":
                        SetColor(element, font);

                        break;
                    case "name":
                        // Double quotes are stripped only on this path, so a val wrapped in quotes
                        // is stored without them, while rFont below keeps its value unchanged.
                        font.Name = RemoveDoubleQuotes(GetValueAttribute(element).Value);
                        break;
                    case "rFont":
                        // rFont is the run-properties form of the font name and is seen when
                        // ExtractFont is handed an rPr element.
                        font.Name = GetValueAttribute(element).Value;

                        break;
                    case "vertAlign":
                        SetVerticalTextAlignment(element, font);

                        break;
                    case "family":
                        font.Family = int.Parse(GetValueAttribute(element).Value, CultureInfo.InvariantCulture);

                        break;
                    case "scheme":
                        SetFontScheme(element, font);

                        break;
                    case "charset":
                        font.CharSet = int.Parse(GetValueAttribute(element).Value, CultureInfo.InvariantCulture);

                        break;
                }
            }

            return font;
        }

        private string RemoveDoubleQuotes(string initialValue)
        {
            return initialValue.Replace("\"", "");
        }

        /// <summary>
        /// A missing value means on. Otherwise "1" or a value that parses to true counts as on.
        /// </summary>
        private bool ParseStringToBool(string value)
        {
            // For example "0" and "false" give false, "True" gives true because bool.TryParse
            // ignores case, and "yes" gives false.
            return value == null || value == "1" || (bool.TryParse(value, out var result) && result);
        }

        /// <summary>
        /// Collects the color element's attributes into a new FontColor that replaces any color set
        /// earlier. For theme="1" tint="-0.25" the result has Theme 1 and Tint -0.25, with Rgb and
        /// Indexed not assigned.
        /// </summary>
        private void SetColor(OpenXmlElement element, Font font)
        {
            var fontColor = new FontColor();

            foreach (var elementAttribute in element.GetAttributes())
            {
                switch (elementAttribute.LocalName)
                {
                    case "auto":
                        // "1" and "0" are accepted as well as "true" and "false".
                        fontColor.Auto = ParseStringToBool(elementAttribute.Value);

                        break;
                    case "rgb":
                        fontColor.Rgb = elementAttribute.Value;

                        break;
                    case "theme":
                        fontColor.Theme = uint.Parse(elementAttribute.Value, CultureInfo.InvariantCulture);

                        break;
                    case "tint":
                        fontColor.Tint = double.Parse(elementAttribute.Value, CultureInfo.InvariantCulture);

                        break;
                    case "indexed":
                        fontColor.Indexed = int.Parse(elementAttribute.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }

            font.Color = fontColor;
        }

        private static void SetFontScheme(OpenXmlElement element, Font font)
        {
            var valueAttribute = GetValueAttribute(element);
            font.Scheme = EnumUtils.ParseEnum<FontScheme>(valueAttribute.Value);
        }

        private static void SetVerticalTextAlignment(OpenXmlElement element, Font font)
        {
            var valueAttribute = GetValueAttribute(element);
            // The value is lowered with the invariant culture before parsing, so "Superscript" and
            // "superscript" reach ParseEnum in the same form.
            font.VerticalTextAlignment = EnumUtils.ParseEnum<VerticalTextAlignment>((valueAttribute.Value).ToLower(CultureInfo.InvariantCulture));
        }

        private static OpenXmlAttribute GetValueAttribute(OpenXmlElement element)
        {
            // Elements written without attributes, such as <i/>, get an empty attribute whose
            // Value is null rather than a lookup.
            if (!element.HasAttributes)
            {
                return new OpenXmlAttribute();
            }

            return element.GetAttribute("val", string.Empty);
        }
    }
}
