/*
 * Turns one child element of a run's properties at a time into fields of a RunProperties object,
 * chosen by the element's local name. Each element writes only its own field, so a repeated
 * element overwrites the earlier one, and fields with no element stay null. Numbers are parsed
 * with the invariant culture, so "10.5" reads the same under any locale. A failed parse leaves the
 * scheme, alignment and size fields as they were. Booleans, underline, family and charset are
 * always assigned.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
    /// <summary>
    /// Reads the elements of a run's properties (rPr: b, i, strike, u, vertAlign, sz, color,
    /// rFont, family, scheme, charset) into run properties. A boolean element without a value
    /// means on.
    /// </summary>
    internal class RunPropertiesExtractor
    {
        /// <summary>
        /// Reads any element of the run properties; unknown elements are skipped.
        /// </summary>
        public void ExtractFormattingEntityIntoRunProperties(Entity entity, RunProperties runProperties)
        {
            // A null target is ignored rather than read into.
            if (runProperties == null)
            {
                return;
            }

            switch (entity.LocalName)
            {
                case StylesConstants.Bold:
                    AddBoldFormatting(entity, runProperties);
                    break;
                case StylesConstants.Italic:
                    AddItalicFormatting(entity, runProperties);
                    break;
                case StylesConstants.StrikeThrough:
                    AddStrikethroughFormatting(entity, runProperties);
                    break;
                case StylesConstants.Underline:
                    AddUnderlineFormatting(entity, runProperties);
                    break;
                case StylesConstants.VerticalTextAlignment:
                    AddTextPositionFormatting(entity, runProperties);
                    break;
                case StylesConstants.Size:
                    AddSizeFormatting(entity, runProperties);
                    break;
                case StylesConstants.Color:
                    // The color is replaced by a new object each time, not merged with a color set
                    // earlier.
                    runProperties.Color = ReadColor(entity);
                    break;
                case "rFont":
                    AddFontName(entity, runProperties);
                    break;
                case StylesConstants.Family:
                    AddFontFamily(entity, runProperties);
                    break;
                case StylesConstants.Scheme:
                    // Case is ignored, and a name the enum does not hold leaves the scheme
                    // unchanged.
                    if (Enum.TryParse(ValueOf(entity), true, out FontScheme scheme))
                    {
                        runProperties.FontScheme = scheme;
                    }
                    break;
                case StylesConstants.CharSet:
                    // A missing or non-numeric value sets the charset to null, clearing any
                    // earlier value.
                    runProperties.FontCharSet = ReadInteger(entity);
                    break;
            }
        }

        public void AddBoldFormatting(Entity entity, RunProperties runProperties)
        {
            runProperties.Bold = ReadBoolean(entity);
        }

        public static void AddItalicFormatting(Entity entity, RunProperties runProperties)
        {
            runProperties.Italic = ReadBoolean(entity);
        }

        public void AddStrikethroughFormatting(Entity entity, RunProperties runProperties)
        {
            runProperties.StrikeThrough = ReadBoolean(entity);
        }

        public void AddUnderlineFormatting(Entity entity, RunProperties runProperties)
        {
            var value = ValueOf(entity);
            // A missing value and a name the enum does not hold (case ignored) both fall back to
            // single, so this field is always set by a u element.
            runProperties.Underline = value == null ? UnderlineStyle.single
                : Enum.TryParse(value, true, out UnderlineStyle underlineStyle) ? underlineStyle : UnderlineStyle.single;
        }

        public void AddTextPositionFormatting(Entity entity, RunProperties runProperties)
        {
            if (Enum.TryParse(ValueOf(entity), true, out VerticalTextAlignment alignment))
            {
                runProperties.VerticalTextAlignment = alignment;
            }
        }

        public void AddSizeFormatting(Entity entity, RunProperties runProperties)
        {
            // Float with the invariant culture accepts "11", "10.5" and exponents but no thousands
            // separator. An unparsable size keeps the earlier value.
            if (double.TryParse(ValueOf(entity), NumberStyles.Float, CultureInfo.InvariantCulture, out var size))
            {
                runProperties.Size = size;
            }
        }

        public void AddFontName(Entity entity, RunProperties runProperties)
        {
            var fontName = ValueOf(entity);
            if (!string.IsNullOrEmpty(fontName))
            {
                runProperties.FontName = fontName;
            }
        }

        public void AddFontFamily(Entity entity, RunProperties runProperties)
        {
            runProperties.FontFamily = ReadInteger(entity);
        }

        private static FontColor ReadColor(Entity entity)
        {
            var color = new FontColor();
            var auto = entity.GetAttributeValue(StylesConstants.AutoColor);
            if (auto != null)
            {
                // Auto is set only when the attribute exists. "1" or "true" in any case gives
                // true, and any other text, such as "0", gives false.
                color.Auto = auto == "1" || string.Equals(auto, "true", StringComparison.OrdinalIgnoreCase);
            }

            // Rgb is copied as text, null when absent. Theme, tint and indexed are set only when
            // they parse.
            color.Rgb = entity.GetAttributeValue(StylesConstants.Rgb);
            if (uint.TryParse(entity.GetAttributeValue(StylesConstants.ThemeColor), NumberStyles.Integer, CultureInfo.InvariantCulture, out var theme))
            {
                color.Theme = theme;
            }

            if (double.TryParse(entity.GetAttributeValue(StylesConstants.Tint), NumberStyles.Float, CultureInfo.InvariantCulture, out var tint))
            {
                color.Tint = tint;
            }

            if (int.TryParse(entity.GetAttributeValue(StylesConstants.Indexed), NumberStyles.Integer, CultureInfo.InvariantCulture, out var indexed))
            {
                color.Indexed = indexed;
            }

            return color;
        }

        private static bool ReadBoolean(Entity entity)
        {
            var value = ValueOf(entity);
            // A missing value means on, so an element without a value gives true. "1" and "true"
            // give true, and "0", "false" or any other text give false.
            return value == null || value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        private static int? ReadInteger(Entity entity)
        {
            // Unlike the scheme, alignment and size readers, a failed parse yields null, and the
            // callers assign it.
            return int.TryParse(ValueOf(entity), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : null;
        }

        private static string ValueOf(Entity entity)
        {
            return entity.GetAttributeValue(StylesConstants.Value);
        }
    }
}
