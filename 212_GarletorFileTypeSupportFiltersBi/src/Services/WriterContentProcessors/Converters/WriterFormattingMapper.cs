/*
 * Maps formatting on the write side. MapToFontFromFormattingGroup reads the known keys of a
 * framework formatting group into a Font; its callers then convert that Font to RunProperties.
 * GetRunPropertyElements turns RunProperties into a map from Excel run element name to an optional
 * attribute. SharedStringItemProcessor writes each entry of that map as an empty tag inside rPr.
 * The map is built in the public field during the call, and the field is null again once the call
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Utils;
using Garletor.FileTypeSupport.Framework.Formatting;
using Attribute = Garletor.FileTypeSupport.Filters.BilingualExcel.Utils.Attribute;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors.Converters
{
    internal class WriterFormattingMapper
    {
        /// <summary>
        /// Non-null only while GetRunPropertyElements is running; the AddProperty overloads write
        /// into it.
        /// </summary>
        public Dictionary<string, Attribute> FormattingDictionaryWithAttribute;

        /// <summary>
        /// Keys not listed in the switch are ignored.
        /// </summary>
        public Font MapToFontFromFormattingGroup(
            IFormattingGroup formattingGroup)
        {
            var font = new Font();
            foreach (var pair in formattingGroup)
            {
                var key = pair.Key;
                var value = pair.Value.StringValue;

                switch (key)
                {
                    case "Bold":
                        // Values that are not "True" or "False" in any letter case count as false.
                        font.Bold = ParseStringToBool(value);
                        break;
                    case "Italic":
                        font.Italic = ParseStringToBool(value);
                        break;
                    case "Underline":
                        // Any true underline value becomes Single; a double underline cannot be
                        // expressed here.
                        font.Underline = ParseStringToBool(value) ? UnderlineStyle.Single : UnderlineStyle.None;
                        break;
                    case "Strikethrough":
                        font.StrikeThrough = ParseStringToBool(value);
                        break;
                    case "FontSize":
                        // Parsed with the invariant culture, so "10.5" means 10.5. Non-numeric
                        // text throws FormatException.
                        font.Size = double.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "TextColor":
                        // The ARGB value is turned into an eight-digit uppercase hex string by
                        // GetColor.
                        font.Color = GetColor(pair.Value as Garletor.FileTypeSupport.Framework.Formatting.TextColor);
                        break;
                    case "FontName":
                        font.Name = value;
                        break;
                    case "TextPosition":
                        // "Normal" is renamed to "baseline", then lowercased before enum parsing.
                        // For example, "Superscript" becomes "superscript".
                        value = value == "Normal" ? "baseline" : value;
                        font.VerticalTextAlignment = value.ToLower(CultureInfo.InvariantCulture).ParseEnum<VerticalTextAlignment>();
                        break;
                }
            }
            return font;
        }

        private bool ParseStringToBool(string value)
        {
            return bool.TryParse(value, out var result) && result;
        }

        /// <summary>
        /// Example: opaque red has ToArgb 0xFFFF0000, which is -65536. "{0:x8}" formats it as
        /// "ffff0000", and ToUpper gives "FFFF0000".
        /// </summary>
        private FontColor GetColor(Garletor.FileTypeSupport.Framework.Formatting.TextColor colorAttribute)
        {
            return new FontColor()
            {
                Rgb = string.Format("{0:x8}", colorAttribute.Value.ToArgb()).ToUpper(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Each element name is added at most once, so Dictionary.Add cannot meet a duplicate key.
        /// Properties that are unset, false, None or empty add nothing.
        /// </summary>
        public Dictionary<string, Attribute> GetRunPropertyElements(RunProperties runProperties)
        {
            FormattingDictionaryWithAttribute = new Dictionary<string, Attribute>();

            AddProperty(runProperties.Bold, "b");
            AddProperty(runProperties.Italic, "i");
            AddProperty(runProperties.StrikeThrough, "strike");
            AddProperty(runProperties.Underline, "u");
            AddProperty(runProperties.VerticalTextAlignment, "vertAlign");
            AddProperty(runProperties.Size?.ToString(CultureInfo.InvariantCulture), "sz");
            AddProperty(runProperties.Color, "color");
            AddProperty(runProperties.FontName, "rFont");
            AddProperty(runProperties.FontFamily?.ToString(CultureInfo.InvariantCulture), "family");
            AddProperty(runProperties.FontScheme?.ToString(), "scheme");
            AddProperty(runProperties.FontCharSet?.ToString(CultureInfo.InvariantCulture), "charset");

            // Takes the finished map and resets the field before returning it.
            var dictionary = FormattingDictionaryWithAttribute;
            FormattingDictionaryWithAttribute = null;
            return dictionary;
        }

        private void AddProperty(FontColor fontColor, string entityName)
        {
            // A missing colour, or an empty rgb, adds no color entry. Otherwise the entry carries
            // an rgb attribute.
            if (string.IsNullOrEmpty(fontColor?.Rgb)) return;
            var attribute = new Attribute("rgb", fontColor.Rgb);
            FormattingDictionaryWithAttribute.Add(entityName, attribute);
        }

        private void AddProperty(bool? property, string entityName)
        {
            // Only a true flag adds an entry, with a null attribute, which becomes a bare element
            // such as b or i.
            if (!property.HasValue || !property.Value) return;

            FormattingDictionaryWithAttribute.Add(entityName, null);
        }

        private void AddProperty(UnderlineStyle? property, string entityName)
        {
            // Any underline value other than None produces a bare u element.
            if (!property.HasValue || property.Value == UnderlineStyle.None) return;

            FormattingDictionaryWithAttribute.Add(entityName, null);
        }

        private void AddProperty(VerticalTextAlignment? property, string entityName)
        {
            if (!property.HasValue) return;

            // The attribute value is the enum member name as the nullable's ToString renders it.
            var attribute = new Attribute("val", property.ToString());
            FormattingDictionaryWithAttribute.Add(entityName, attribute);
        }

        private void AddProperty(string property, string entityName)
        {
            // Null or empty strings are skipped. For example, a Size of 11 gives "11" and an sz
            // entry with val "11", while an unset Size adds nothing.
            if (string.IsNullOrEmpty(property))
            {
                return;
            }

            var attribute = new Attribute("val", property);
            FormattingDictionaryWithAttribute.Add(entityName, attribute);
        }
    }
}
