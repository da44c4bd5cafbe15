/*
 * Turns bilingual formatting groups into Aspose.PSD text-portion styles for the writer, and looks
 * up font-mapping rules for a target language. MapToFontFromFormattingGroup walks each key/value
 * pair of a group and sets the matching style field. GetTargetFont builds fresh default
 * font-mapping settings on every call and queries them by the target culture's name and LCID.
 */
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;
using Aspose.PSD.FileFormats.Psd;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services.Writer
{
    public class FormattingGroupToTextPortionStyleMapper
    {
        private FontMappingSettings _fontMappingRules;

        internal TextPortionStyle MapToFontFromFormattingGroup(IFormattingGroup formattingGroup)
        {
            // FontInfo is created up front so that the FontName case can set FamilyName directly.
            // Style fields whose keys are absent from the group keep their defaults.
            var textPortionStyle = new TextPortionStyle { TextPortionFontInfo = new TextPortionFontInfo() };

            foreach (var formattingItem in formattingGroup)
            {
                var formatString = formattingItem.Key;
                var valueString = formattingItem.Value.StringValue;

                // Keys not listed below are ignored silently.
                switch (formatString)
                {
                    case "Bold":
                        // Anything other than a parseable "true" gives false; see
                        // ParseStringToBool.
                        textPortionStyle.FauxBold = ParseStringToBool(valueString);
                        break;

                    case "Italic":
                        textPortionStyle.FauxItalic = ParseStringToBool(valueString);
                        break;

                    case "Underline":
                        textPortionStyle.Underline = ParseStringToBool(valueString);
                        break;

                    case "Strikethrough":
                        textPortionStyle.Strikethrough = ParseStringToBool(valueString);
                        break;

                    case "FontSize":
                        // Invariant culture makes "10.5" parse as 10.5 whatever the machine locale
                        // is. Non-numeric text throws FormatException.
                        textPortionStyle.FontSize = double.Parse(valueString, CultureInfo.InvariantCulture);
                        break;

                    case "FontName":
                        textPortionStyle.TextPortionFontInfo.FamilyName = valueString;
                        break;

                    case "TextPosition":
                        // The default baseline arrives as "Normal" but the FontBaseline member is
                        // None, so it is renamed first. Any other value must match a FontBaseline
                        // member name exactly, or ParseEnum throws.
                        valueString = valueString == "Normal"
                                          ? "None"
                                          : valueString;
                        textPortionStyle.FontBaseline = EnumUtils.ParseEnum<FontBaseline>(valueString);
                        break;
                }
            }

            return textPortionStyle;
        }

        internal Dictionary<string, string> GetTargetFont(string nameFieldValue, Language targetLanguage)
        {
            // A null or empty name means there is no font to map, so the caller gets null instead
            // of a rule dictionary.
            if (string.IsNullOrEmpty(nameFieldValue))
                return null;

            // The field is overwritten on each call, so the lookup always starts from reset
            // defaults and earlier calls do not carry over.
            _fontMappingRules = new FontMappingSettings();
            _fontMappingRules.ResetToDefaults();
            var cultureInfo = targetLanguage.CultureInfo;
            // For en-US this gives lcidNr "1033" and languageCode "en-US". Both are passed to
            // GetFontMappingRule to identify the language.
            var lcidNr = cultureInfo.LCID.ToString(CultureInfo.InvariantCulture);
            var languageCode = cultureInfo.Name;
            return _fontMappingRules.GetFontMappingRule(languageCode, lcidNr);
        }

        private bool ParseStringToBool(string value)
        {
            bool result;

            // TryParse accepts "True" or "false" in any letter case with surrounding whitespace.
            // Null or text such as "yes" gives false instead of throwing.
            return bool.TryParse(value, out result) && result;
        }
    }
}
