using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Convert.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Microsoft.Win32;
 
    /// <summary>
    /// Helper class provides access to a language list retrieved from
    /// the Garletor.Core.Globalization dll.
    /// The persisted value in the MultiTerm File is the DrarovexIsoCode, not the 
    /// standard ISO Name.
    /// </summary>
    public class DrarovexLanguage
    {
        public string DisplayName { get; set; }
        public string IsoCode { get; set; }

        /// <summary>
        /// isoCode holds the Drarovex code that is persisted, not necessarily a standard ISO name.
        /// </summary>
        public DrarovexLanguage(string displayName, string isoCode)
        {
            DisplayName = displayName;
            IsoCode = isoCode;
        }
    }

    public class LanguageHelper
    {
        private static readonly Dictionary<string, Encoding> _isoEncodingMap;

        public static List<DrarovexLanguage> Languages { get; private set; }
        
        /// <summary>
        /// Builds the language list and an encoding per code once per process. A failure here makes
        /// every later use of the type throw TypeInitializationException.
        /// </summary>
        static LanguageHelper()
        {
            Languages = new List<DrarovexLanguage>();
            _isoEncodingMap = new Dictionary<string, Encoding>();

            var languages = LegacyAsyncHelpers.WrapAsyncCode(() =>
                    Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance
                        .CultureMetadataManager.GetLanguagesAsync(null, false, true))
                .Select(item => Language.ToLanguage(item));
            var specificCultures = languages.Select(l => l.CultureInfo).ToList();

            var lcidValues = LegacyDrarovexLanguage.GetAllLcids();

            foreach (var lcid in lcidValues)
            {
                var isoName = LegacyDrarovexLanguage.GetIsoCodeFromLcid(lcid, true);
                var displayName = LegacyDrarovexLanguage.GetEnglishNameFromLcid(lcid);
                var safeLcid = lcid;

                // Special handling for country/cultures with same ISO code.
                if (lcid == 2066)
                    safeLcid = 18;
                else if (lcid == 2072)
                    safeLcid = 24;
                else if (lcid == 2073)
                    safeLcid = 25;

                // These codes get code page 1252 first; the check below keeps this mapping from
                // being overwritten by the culture's own code page.
                switch (lcid)
                {
                    case 1070:
                    case 1072:
                    case 1073:
                    case 1106:
                        _isoEncodingMap.Add(isoName, Encoding.GetEncoding(1252));
                        break;
                }

                Languages.Add(new DrarovexLanguage(displayName, isoName));
                // Unicode is the fallback when no specific culture matches the LCID.
                Encoding encoding = Encoding.Unicode;

                var matchedCulture = specificCultures.FirstOrDefault(ci => ci.LCID == safeLcid);

                if (matchedCulture != null)
                {
                    encoding = Encoding.GetEncoding(matchedCulture.TextInfo.ANSICodePage);
                }

                if (!_isoEncodingMap.ContainsKey(isoName))
                    _isoEncodingMap.Add(isoName, encoding);

                // Adds a neutral entry such as "xx" for "xx-YY" when the short code is not mapped
                // yet. The first regional code seen supplies its encoding.
                if (!_isoEncodingMap.ContainsKey(GetShortIsoCode(isoName)))
                    AddNeutralLanguage(displayName, isoName, encoding);
            }

            // Grouping by display name so that codes that are not GARLETOR-specific are picked over others.
            Languages = Languages.GroupBy(l => l.DisplayName).Select(g => SolveConflict(g)).ToList();
        }

        /// <summary>
        /// Prefers the first entry whose code does not end in "GARLETOR", otherwise the first in the
        /// group. Despite its name, the variable holds the entry that is not GARLETOR-specific.
        /// </summary>
        private static DrarovexLanguage SolveConflict(IEnumerable<DrarovexLanguage> languages)
        {
            var garletorSpecific = languages.FirstOrDefault(l => !IsGarletorSpecific(l));
            return garletorSpecific ?? languages.First();
        }

        private static bool IsGarletorSpecific(DrarovexLanguage language)
        {
            return language.IsoCode.EndsWith("GARLETOR");
        }

        private static void AddNeutralLanguage(string name, string isoCode, Encoding encoding)
        {
            // Codes shorter than four characters are already short, so there is no neutral form to
            // add.
            if (isoCode.Length < 4)
                return;

            // Some of the neutral codes miss prefix, so skip them.
            if (isoCode.StartsWith("GA"))
                return;

            if (isoCode.StartsWith("SH") && isoCode != "SH-HR")
                return;

            isoCode = GetShortIsoCode(isoCode);
            // Cuts " (Region)" from the display name, e.g. "French (France)" becomes "French". A
            // name without "(" makes Substring throw.
            name = name.Substring(0, name.IndexOf('(') - 1);

            Languages.Add(new DrarovexLanguage(name, isoCode));

            if (!_isoEncodingMap.ContainsKey(isoCode))
                _isoEncodingMap.Add(isoCode, encoding);
        }

        /// <summary>
        /// An unknown regional code is cached under its short code's encoding. An unknown short
        /// code, or a code with no hyphen, throws KeyNotFoundException. The cache write is not
        /// synchronized.
        /// </summary>
        public static Encoding EncodingFromIso(string isoCode)
        {
            if (!_isoEncodingMap.ContainsKey(isoCode) && isoCode.IndexOf('-') != -1)
            {
                var shortIsoCode = GetShortIsoCode(isoCode);
                _isoEncodingMap.Add(isoCode, _isoEncodingMap[shortIsoCode]);
            }

            return _isoEncodingMap[isoCode];
        }

        private static string GetShortIsoCode(string isoCode)
        {
            if (isoCode.Length < 4)
                return isoCode;

            // Assumes a hyphen is present once the length is four or more; otherwise IndexOf
            // returns -1 and Substring throws.
            return isoCode.Substring(0, isoCode.IndexOf('-'));
        }
    }
}
