/*
 * Looks up the font mapping table for the current target language and maps source font names to
 * target font names. Every target font it returns is recorded in the shared FontMappingContext.
 * Settings come from the provider delegate on each call, so later setting changes take effect
 * without rebuilding this object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class FontMappingRulesInterpreter
    {
        private readonly Func<FontMappingSettings> _fontMappingRulesProvider;
        private readonly ILanguageProvider _languageProvider;
        private readonly FontMappingContext _fontMappingContext;

        public FontMappingRulesInterpreter(Func<FontMappingSettings> fontMappingRulesProvider, ILanguageProvider languageProvider, FontMappingContext fontMappingContext)
        {
            _fontMappingRulesProvider = fontMappingRulesProvider;
            _languageProvider = languageProvider;
            _fontMappingContext = fontMappingContext;
        }

        public Dictionary<string, string> GetFontMappingRule()
        {
            // Both the culture name and the LCID, as an invariant decimal string, are passed, e.g.
            // fr-FR and 1036. The result can be null when no rule exists for that language.
            var cultureInfo = _languageProvider.TargetLanguage.CultureInfo;
            var lcid = cultureInfo.LCID.ToString(CultureInfo.InvariantCulture);
            var twoLetterAlphabeticISOCode = cultureInfo.Name;

            return _fontMappingRulesProvider().GetFontMappingRule(twoLetterAlphabeticISOCode, lcid);
        }

        public virtual bool CanApplyFontMapping()
        {
            return _fontMappingRulesProvider().EnableFontMapping &&
                   GetFontMappingRule() != null;
        }

        public virtual string GetFontMapValue(string sourceFont)
        {
            string targetFont;
            var rules = GetFontMappingRule();

            if (rules == null)
            {
                return sourceFont;
            }

            // && binds tighter than ||. A non-null source font is looked up first, and only if it
            // misses is the <AllFonts> catch-all tried. A null source goes straight to the
            // catch-all.
            if (sourceFont != null && rules.TryGetValue(sourceFont, out targetFont) ||
                rules.TryGetValue("<AllFonts>", out targetFont))
            {
                _fontMappingContext.AddUsedTargetFont(targetFont);
                return targetFont;
            }

            // An empty result means no rule matched, and FontMappingService then leaves the font
            // unchanged. E.g. rules {Font A: Font B} with source Font C and no <AllFonts> entry
            // give "".
            return string.Empty;
        }
    }
}
