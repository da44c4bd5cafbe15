/*
 * Lists the cultures related to a culture code, namely the neutral parent language and its
 * regional variants, leaving out the code itself. It returns them either as CultureInfo objects or
 * as upper-case names. Language data comes from the injected metadata manager, whose async lookups
 * are run synchronously through a wrapper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.TranslationStudio.Terminology.HitList;

internal class AlternativeCultures
{
    private readonly ICultureMetadataManager _cultureMetadataManager;

    public AlternativeCultures(ICultureMetadataManager cultureMetadataManager)
    {
        _cultureMetadataManager = cultureMetadataManager;
    }

    /// <summary>
    /// For a regional code such as "de-DE", the neutral "de" is added first, then every regional
    /// variant of "de" except "de-DE". For a neutral code, only its variants are added.
    /// </summary>
    public List<CultureInfo> GetAlternativeCultures(string cultureCode)
    {
        var cultures = new List<CultureInfo>();

        if (string.IsNullOrEmpty(cultureCode))
        {
            return cultures;
        }

        var language = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(()=>
            _cultureMetadataManager.GetLanguageAsync(cultureCode)));
        if (!language.IsNeutral)
        {
            var neutralCode = GetNeutralCode(cultureCode);

            language = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(()=>
                _cultureMetadataManager.GetLanguageAsync(neutralCode)));
            cultures.Add(language.CultureInfo);            
        }

        // These are the variants of the neutral language, because language was replaced above when
        // the input was regional.
        foreach (var regionalVariant in language.RegionalVariants)
        {
            if (string.Compare(cultureCode, regionalVariant.IsoAbbreviation, StringComparison.OrdinalIgnoreCase) != 0)
            {
                cultures.Add(regionalVariant.CultureInfo);
            }
        }

        return cultures;
    }

    private string GetNeutralCode(string cultureCode)
    {
        var neutral = string.Empty;
        // Only the part before the first hyphen is kept, and a code with no hyphen gives an empty
        // string.
        var cultures = cultureCode.Split('-');
        if (cultures.Length > 1)
        {
            neutral = cultures[0];
        }
        return neutral;
    }

    public List<string> GetAlternativeCultureNames(string cultureCode)
    {
        var names = new List<string>();
        var cultures = GetAlternativeCultures(cultureCode);
        foreach (var culture in cultures)
        {
            names.Add(culture.Name.ToUpper());   
        }
        return names;
    }
}
