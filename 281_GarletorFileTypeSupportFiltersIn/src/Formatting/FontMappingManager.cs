using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
    public sealed class FontMappingManager
    {
        #region constructors
        /// <summary>
        /// The settings start as defaults until PopulateFromSettingsBundle loads the configured
        /// rules.
        /// </summary>
        internal FontMappingManager()
        {
            fontMappingSettings = new FontMappingSettings();
        }
        #endregion

        /// <summary>
        /// Load the settings contents from the settings bundle and configuration
        /// </summary>
        /// <param name="settingsBundle">The settings bundle containing the serialized settings</param>
        /// <param name="configurationId">The configuration id of the configuration we want to retrieve</param>
        internal void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string configurationId)
        {
            fontMappingSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        /// <summary>
        /// Performs font mapping for paragraph (Tag pnam)
        /// </summary>
        /// <param name="parsedText">text to process</param>
        /// <param name="styleManager">styles to compare rules</param>
        /// <returns>processed text</returns>
        internal string DoMappingForStyle(string parsedText, StyleManager styleManager)
        {
            // When mapping is disabled, the text passes through untouched and no style lookups are
            // done.
            if (fontMappingSettings.EnableFontMapping)
            {
                string mappedFont = GetMappedFontForStyle(parsedText, styleManager, fontMappingSettings);
                parsedText = ReplaceFont(parsedText, mappedFont);
            }
            return parsedText;
        }

        /// <summary>
        /// Performs font mapping for characters (Tag txsr)
        /// </summary>
        /// <param name="txsr">text to process</param>
        /// <param name="styleManager">styles to compare rules</param>
        /// <returns>processed text</returns>
        internal string DoMappingOfTextStyleRange(string txsr, StyleManager styleManager)
        {
            if (fontMappingSettings.EnableFontMapping)
            {
                string mappedFont = GetMappedFontForTextStyleRange(txsr, styleManager, fontMappingSettings);
                txsr = ReplaceFont(txsr, mappedFont);
            }
            return txsr;
        }

        /// <summary>
        /// Change tag Content to another, so it uses the mapped font
        /// </summary>
        /// <param name="tagContent">tag to change</param>
        /// <param name="mappedFont">font to be applied to the tag content</param>
        /// <returns>tag with applied new font</returns>
        private static string ReplaceFont(string tagContent, string mappedFont)
        {
            // A null mapped font means no rule matched, and the tag is returned unchanged.
            if (mappedFont != null)
            {
                // The "c_" prefix is added to the configured font name before it is written into
                // the font attribute. The rules store plain font names.
                mappedFont = "c_" + mappedFont;
                tagContent = Common.StringHelper.ReplaceAttribute(tagContent, "font",
                    mappedFont);
                return tagContent;
            }
            return tagContent;
        }

        /// <summary>
        /// Try to get mapped font for a text style range.
        /// If direct formatting is present, mapped font from direct formatting will be returned.
        /// </summary>
        /// <param name="txsr">tag to parse</param>
        /// <param name="styleManager">styles to check</param>
        /// <param name="fontMappingSettings">settings to check</param>
        /// <returns>mapped font or null</returns>
        private static string GetMappedFontForTextStyleRange(string txsr, StyleManager styleManager,
            FontMappingSettings fontMappingSettings)
        {
            // Both style names are read from the run itself. The character style is preferred,
            // with the paragraph style as the fallback for both language and font.
            string character = FormattingRoutines.GetCharacterStyle(txsr);
            string paragraph = FormattingRoutines.GetParagraphStyle(txsr);

            IFormattingGroup charStyles = styleManager.GetCharacterFormatting(character);
            IFormattingGroup paraStyles = styleManager.GetParagraphFormatting(paragraph);

            // check direct formatting first, then the character style, then the paragraph style
            string language = Common.StringHelper.AttributeValue(txsr, "plng", true);
            // Style lookup only happens when the run has no direct "plng" attribute and a
            // character style was found. If the run has no character style, the language stays
            // empty and the run is not mapped.
            if (string.IsNullOrEmpty(language) && charStyles != null)
            {
                // language from char style
                var f = charStyles.LanguageValue();
                if (f != null)
                {
                    language = f.Value;
                }
                // or from par style
                else
                {
                    // The paragraph style may be missing or define no language. The language then
                    // stays empty.
                    var paraLanguage = paraStyles.LanguageValue();
                    if (paraLanguage != null)
                    {
                        language = paraLanguage.Value;
                    }
                }
            }
            // language is valid, check, whether font mapping is configured for this language
            if (!string.IsNullOrEmpty(language) && IsLanguageForFontmapping(LanguageManager.InxToNet(language), styleManager))
            {
                string font = Common.StringHelper.AttributeValue(txsr, "font", true);
                if (string.IsNullOrEmpty(font) && charStyles != null)
                {
                    // font from char style
                    var fontName = charStyles.FontNameValue();
                    if (fontName != null)
                    {
                        font = fontName.Value;                        
                    }
                    // or from par style
                    else
                    {
                        // As with the language fallback, the paragraph style may be missing or
                        // define no font name. The font then stays empty.
                        var paraFontName = paraStyles.FontNameValue();
                        if (paraFontName != null)
                        {
                            font = paraFontName.Value;
                        }
                    }
                }
                // The font may still be empty here. In that case only an "<AllFonts>" rule can
                // match.
                return GetMappedFont(font, styleManager, fontMappingSettings);
            }
            return null;
        }

        /// <summary>
        /// Try to get mapped font for a paragraph style.
        /// </summary>
        /// <param name="parsedText">tag to parse</param>
        /// <param name="styleManager">styles to check</param>
        /// <param name="fontMappingSettings">settings to check</param>
        /// <returns>mapped font or null</returns>
        private static string GetMappedFontForStyle(string parsedText, StyleManager styleManager,
            FontMappingSettings fontMappingSettings)
        {
            string paragraph = Common.StringHelper.AttributeValue(parsedText, "pnam", false);
            // The paragraph style name is read without the flag used for run attributes. The
            // formatting group is dereferenced directly, so the style is expected to exist.
            IFormattingGroup fg = styleManager.GetFormatting(paragraph);
            var language = fg.LanguageValue();
            if (language != null && IsLanguageForFontmapping(LanguageManager.InxToNet(language.Value), styleManager))
            {
                var fontName = fg.FontNameValue();
                string font = null;
                // A style with no font leaves font null, so again only an "<AllFonts>" rule can
                // apply.
                if (fontName != null)
                {
                    font = fontName.Value;
                }
                return GetMappedFont(font, styleManager, fontMappingSettings);
            }
            return null;
        }

        /// <summary>
        /// Gets the name of the mapped font, if a font mapping rule is matching.
        /// There are two ways how to apply font mapping rules:
        /// a) against a specific font and language
        /// b) against any font, but specific language
        /// </summary>
        /// <param name="fontName">name of the font to check a rule for</param>
        /// <param name="styleManager">needed for language info</param>
        /// <param name="fontMappingSettings">font mapping settings containing the rules</param>
        /// <returns>name of the font to apply via mapping rule, null, if no rule could be found</returns>
        private static string GetMappedFont(string fontName, StyleManager styleManager, FontMappingSettings fontMappingSettings)
        {
            // loop rules to check
            foreach (FontMappingRule fmr in fontMappingSettings.FontMappingRules)
            {
                string lcidCn = string.Empty;
                if (!string.IsNullOrEmpty(fmr.LanguageCultureName))
                {
                    lcidCn = fmr.LanguageCultureName;
                }
                else
                {
                    try
                    {
                        // Rules without a culture name fall back to the numeric LCID, parsed with
                        // the invariant culture. An LCID that .NET does not know raises
                        // CultureNotFoundException and skips only that rule, not the whole lookup.
                        lcidCn =
                            new System.Globalization.CultureInfo(System.Convert.ToInt32(fmr.Lcid,
                                    System.Globalization.CultureInfo.InvariantCulture))
                                .Name;
                    }
                    catch (System.Globalization.CultureNotFoundException)
                    {
                        // this LCID is not supported by .net
                        continue;
                    }
                }
                // Check whether language matches
                if (styleManager.TargetLanguage.Name == lcidCn)
                {
                    bool fontFound = false;
                    // Check whether font matches
                    if (fmr.Font.Contains("<AllFonts>"))
                    {
                        // mapping for all fonts for this language
                        fontFound = true;
                    }
                    // or check whether the font has a specific rule
                    else if (!string.IsNullOrEmpty(fontName) && fmr.Font.Contains(fontName))
                    {
                        // mapping for this font for this language
                        fontFound = true;
                    }
                    // The first matching rule wins, so the order of FontMappingRules decides
                    // between overlapping rules, such as an "<AllFonts>" rule and a font-specific
                    // rule for the same language.
                    if (fontFound)
                    {
                        return fmr.ApplyFont;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a value whether the language is allowed for font mapping (i.e. configured through ui)
        /// </summary>
        /// <param name="netSourcelang">.net language string</param>
        /// <param name="styleManager">needed for language info</param>
        /// <returns>true, if lang is allowed</returns>
        private static bool IsLanguageForFontmapping(string netSourcelang, StyleManager styleManager)
        {
            // Text in either the source or the target language is eligible for mapping, compared
            // by language prefix only.
            return IsEqualLanguages(netSourcelang, styleManager.SourceLanguage) || IsEqualLanguages(netSourcelang, styleManager.TargetLanguage);
        }

        /// <summary>
        /// Detects wether two languages are considered equal. For better error handling, this method only compares the two letter iso
        /// language prefix of both parameters.
        /// </summary>
        /// <param name="lang1">first language to compare</param>
        /// <param name="lang2">second language to compare</param>
        /// <returns>if both cultures are "the same" when disregarding the subculture, returns true, otherwise false</returns>
        private static bool IsEqualLanguages(string lang1, System.Globalization.CultureInfo lang2)
        {
            // A null or empty language never counts as equal, so text with no language is never
            // mapped.
            if (!string.IsNullOrEmpty(lang1))
            {
                int index = lang1.IndexOf('-');
                if (index != -1)
                {
                    // Only the text before the first hyphen is compared with the two-letter ISO
                    // name. For example "de-DE" is compared as "de" against the culture's
                    // two-letter name, assuming Cut takes inclusive start and end positions, so
                    // the subculture is ignored.
                    return Common.StringHelper.Cut(lang1, 0, index - 1) == lang2.TwoLetterISOLanguageName;
                }
                return lang1.Equals(lang2.TwoLetterISOLanguageName, System.StringComparison.Ordinal);
            }
            return false;
        }

        private FontMappingSettings fontMappingSettings;        
    }
}
