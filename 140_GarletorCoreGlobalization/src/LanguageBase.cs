/*
 * Represents one language by its code, on top of the serializable LanguageData record, and
 * resolves everything else lazily through the ICultureMetadataManager passed to the constructor.
 * The code is stored twice: the LanguageCode setter writes both the base property and
 * _isoAbbreviation, and every other member reads _isoAbbreviation. Culture lookup is repeated only
 * until it either succeeds or reports the language unsupported, and that outcome is cached.
 * Regional variants, parent and default specific language are cached after their first retrieval
 * in the same way. Display names come from the CultureInfo first and fall back to string
 * resources. Equality and hashing use only the code, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;
using System.Resources;
using Garletor.Core.Globalization.UnitMetadata;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// Created for binary serialization, as the CultureInfo has properties with only getters, which causes issues during deserialization.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LanguageBase : LanguageData
    {
        /// <summary>
        /// Outcome of the culture lookup. NotTested is 0, so a field that was never initialised, as
        /// after binary deserialization, reads as NotTested and triggers a fresh lookup.
        /// </summary>
        protected enum EvaluationResult
        {
            NotTested = 0,
            NotSupported,
            Supported
        }

        /// <summary>
        /// A single settings object shared by all languages; the parameterless GetDisplayNameAsync
        /// reads it at call time, so changes apply to later calls.
        /// </summary>
        private static LanguageDisplaySettings _defaultDisplaySettings = new LanguageDisplaySettings();

        /// <summary>
        /// Region-neutral codes that are written without blanks between words. The check strips the
        /// region first, so "ja-JP" matches through "ja".
        /// </summary>
        private static readonly HashSet<string> _useBlankAsWordSeparatorExceptions =
            new HashSet<string>(new[] { "th", "km", "ja", "chs", "cht", "zh" }, StringComparer.OrdinalIgnoreCase);

        private static readonly HashSet<string> _useBlankAsSentenceSeparatorLanguagues =
            new HashSet<string>(new[] { "th", "km" }, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Kept in step with LanguageCode by its setter; null marks a missing or invalid code.
        /// </summary>
        protected string _isoAbbreviation;

        /// <summary>
        /// Not kept by binary serialization, so a deserialized instance has no manager until one is
        /// assigned.
        /// </summary>
        [NonSerialized]
        protected ICultureMetadataManager CultureMetadataManager;

        [NonSerialized]
        protected CultureInfo _lazyCultureInfo;

        /// <summary>
        /// Together with _lazyCultureInfo this caches the lookup result, and both are left out of
        /// binary serialization.
        /// </summary>
        [NonSerialized]
        protected EvaluationResult _evaluationResult = LanguageBase.EvaluationResult.NotTested;

        protected IList<LanguageBase> _regionalVariantsResult;
        private LanguageBase _parentLanguageResult;
        /// <summary>
        /// Set after the first lookup even when it finds nothing, so a missing parent is not looked
        /// up again.
        /// </summary>
        private bool _parentLanguageRetrievalAttempted;
        protected LanguageBase _defaultSpecificLanguageResult;
        protected bool _defaultSpecificLanguageRetrievalAttempted;

        /// <summary>
        /// Excluded from JSON, where the same value is written as LanguageCode, but included as a
        /// data contract member.
        /// </summary>
        [JsonIgnore]
        [DataMember]
        public string IsoAbbreviation => _isoAbbreviation;

        public static LanguageDisplaySettings DefaultDisplaySettings => _defaultDisplaySettings;

        private ICultureMetadataManager GetCultureMetadataManager()
        {
            return CultureMetadataManager;
        }

        public static bool IsNullOrInvalid(LanguageBase language)
        {
            return language == null || !language.IsValid;
        }

        public static bool Equals(string isoAbbreviation1, string isoAbbreviation2)
        {
            return string.Equals(isoAbbreviation1, isoAbbreviation2, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Two missing or invalid languages count as equal. For example, null and a language with
        /// an empty code give true, while null and "en" give false.
        /// </summary>
        public static bool Equals(LanguageBase language1, LanguageBase language2)
        {
            if (IsNullOrInvalid(language1) && IsNullOrInvalid(language2))
            {
                return true;
            }
            return language1 != null && language1.Equals(language2);
        }

        /// <summary>
        /// This method retrieves GetCultureInfoAsync from the ICultureMetadataManager.
        /// </summary>
        /// <returns>A <cref>CultureInfo</cref></returns>
        public async Task<CultureInfo> GetCultureInfoAsync()
        {
            // A null code skips the lookup and returns whatever _lazyCultureInfo holds. Otherwise
            // an unsupported language throws on this call and on every later call, without a new
            // lookup.
            if (_isoAbbreviation != null)
            {
                await EvaluateCultureInfoAsync();
                if (_evaluationResult == EvaluationResult.NotSupported)
                {
                    throw new UnsupportedLanguageException(string.Format(CultureInfo.CurrentCulture, Async.Resources.UnsupportedIsoAbbreviationMessage, _isoAbbreviation));
                }
            }
            return _lazyCultureInfo;
        }

        /// <summary>
        /// Gets a value indicating whether this language should use a blank as word separator.
        /// </summary>
        /// <value><c>true</c> if this language should use a blank as word separator; <c>false</c> otherwise.</value>
        public bool UseBlankAsWordSeparator
        {
            get
            {
                // With a null code the CultureCode constructor throws ArgumentNullException.
                var cc = new CultureCode(_isoAbbreviation);
                // For example, "en-US" reduces to "en", which is not an exception, so this gives
                // true; "th-TH" reduces to "th", so it gives false.
                return !_useBlankAsWordSeparatorExceptions.Contains(cc.RegionNeutralName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this language should use a blank as sentence separator.
        /// </summary>
        /// <value><c>true</c> if this language should use a blank as sentence separator; <c>false</c> otherwise.</value>
        public bool UseBlankAsSentenceSeparator
        {
            get
            {
                var cc = new CultureCode(_isoAbbreviation);
                // Only Thai and Khmer codes qualify: "km-KH" gives true, and "en-GB" gives false.
                return _useBlankAsSentenceSeparatorLanguagues.Contains(cc.RegionNeutralName);
            }
        }

        protected internal LanguageBase(ICultureMetadataManager cultureMetadataManager)
        {
            CultureMetadataManager = cultureMetadataManager;
        }

        private async Task EvaluateCultureInfoAsync()
        {
            // Only UnsupportedLanguageException is recorded. Any other exception propagates and
            // leaves the state at NotTested, so the next call tries the lookup again.
            if (_evaluationResult == EvaluationResult.NotTested)
            {
                try
                {
                    _lazyCultureInfo = await GetCultureMetadataManager().GetStableCultureInfoAsync(IsoAbbreviation);
                    _evaluationResult = EvaluationResult.Supported;
                }
                catch (UnsupportedLanguageException)
                {
                    _evaluationResult = EvaluationResult.NotSupported;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has a valid language code, <b>not</b> if the language is supported.
        /// </summary>
        /// <value>
            /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // IsNullOrEmpty instead of IsNullOrWhitespace since they were not used before,
                // and since all invalid references / language codes are to be stored as null, not empty.
                return !string.IsNullOrEmpty(_isoAbbreviation);
            }
        }

        /// <summary>
        /// Checks whether this language is supported by the .NET framework.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this language is supported; otherwise, <c>false</c>.
        /// </value>
        public async Task<bool> GetIsSupportedAsync()
        {
            // An invalid code answers false without calling the metadata manager.
            if (!IsValid)
            {
                return false;
            }
            await EvaluateCultureInfoAsync();
            return _evaluationResult == EvaluationResult.Supported;
        }

        /// <summary>
        /// Wrapper for the language codes that count characters using code points.
        /// Exists to avoid the hard-coding of isocodes in client applications
        /// </summary>
        public bool UsesCharacterCounts
        {
            get
            {
                // The lowercased code must match an entry exactly, so "ja-JP" gives true but
                // "zh-Hans" gives false because it is not listed.
                switch (IsoAbbreviation.ToLower(CultureInfo.InvariantCulture))
                {
                    case "zh-hk":
                    case "zh-mo":
                    case "zh-cn":
                    case "zh-sg":
                    case "zh-tw":
                    case "ja-jp":
                    case "th-th":
                    case "zh-chs":
                    case "zh-cht":
                    case "ja":
                    case "th":
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }

        [DataMember]
        [JsonProperty(Order = 1)]
        public override string LanguageCode
        {
            get
            {
                return base.LanguageCode;
            }
            // This setter is how both JSON and data contract deserialization fill in the code,
            // because _isoAbbreviation itself is not written by JSON.
            set
            {
                base.LanguageCode = value;
                _isoAbbreviation = value;
            }
        } 

        public async Task<IList<LanguageBase>> GetRegionalVariantsAsync()
        {
            // The list is cached once set, and an empty list is cached too. If the manager returns
            // null, the next call asks it again.
            if (_regionalVariantsResult == null)
            {
                if (_regionalVariantCodes != null && _regionalVariantCodes.Length > 0)
                {
                    _regionalVariantsResult = await GetCultureMetadataManager().GetLanguagesAsync(_regionalVariantCodes, false, true);
                }
                else
                {
                    _regionalVariantsResult = new List<LanguageBase>();
                }
            }
            return _regionalVariantsResult;
        }

        public async Task<LanguageBase> GetParentLanguageAsync()
        {
            // Null and empty parent codes both mean "no parent"; this lets a value of "", which is
            // the JSON default, behave like a missing one.
            if (string.IsNullOrEmpty(ParentLanguageCode))
            {
                return null;
            }
            if (!_parentLanguageRetrievalAttempted)
            {
                // Only the first language returned is used, and a null result is cached as null.
                var regionalvariants = await GetCultureMetadataManager().GetLanguagesAsync(new[] { ParentLanguageCode }, false, true);
                _parentLanguageResult = regionalvariants?.FirstOrDefault();
                _parentLanguageRetrievalAttempted = true;
            }
            return _parentLanguageResult;
        }

        public async Task<LanguageBase> GetDefaultSpecificLanguageAsync()
        {
            if (string.IsNullOrEmpty(DefaultSpecificLanguageCode))
            {
                return null;
            }
            // Follows the same pattern as the parent lookup: the first match is cached, including
            // a null result.
            if (!_defaultSpecificLanguageRetrievalAttempted)
            {
                var defaultSpecificLanguages = await GetCultureMetadataManager().GetLanguagesAsync(new[] { DefaultSpecificLanguageCode }, false, true);
                _defaultSpecificLanguageResult = defaultSpecificLanguages?.FirstOrDefault();
                _defaultSpecificLanguageRetrievalAttempted = true;
            }
            return _defaultSpecificLanguageResult;
        }

        public Task<string> GetDisplayNameAsync()
        {
            return GetDisplayNameAsync(DefaultDisplaySettings.Format, DefaultDisplaySettings.IncludeCountry);
        }

        public async Task<string> GetDisplayNameAsync(LanguageFormat languageFormat, bool includeCountry)
        {
            // Valid codes and the empty code try CultureInfo first. A null code goes straight to
            // the resources, which then return null.
            if (IsValid || (IsoAbbreviation != null && IsoAbbreviation.Length == 0))
            {
                try
                {
                    return await FormatLanguageUsingCultureInfoAsync(this, languageFormat, includeCountry);
                }
                catch (Exception)
                {
                    // do nothing - will fallback below
                }
                return FormatLanguageUsingStringResources(this, includeCountry);
            }
            return FormatLanguageUsingStringResources(this, includeCountry);
        }

        private static async Task<string> FormatLanguageUsingCultureInfoAsync(LanguageBase language, LanguageFormat languageFormat, bool includeCountry)
        {
            switch (languageFormat)
            {
                case LanguageFormat.EnglishName:
                {
                    var cultureInfo = await language.GetCultureInfoAsync();
                    // With includeCountry false, "English (United States)" becomes "English".
                    return includeCountry ? cultureInfo.EnglishName : StripCountry(cultureInfo.EnglishName);
                }
                case LanguageFormat.NativeName:
                {
                    var cultureInfo = await language.GetCultureInfoAsync();
                    var nativeName = cultureInfo.NativeName;
                    // Only the first character is uppercased, using the current culture, so
                    // "français (France)" becomes "Français (France)".
                    var name = char.ToUpper(nativeName[0]).ToString() + nativeName.Substring(1);
                    return includeCountry ? name : StripCountry(name);
                }
                case LanguageFormat.ISOCode:
                {
                    // This is the only format that needs no culture lookup.
                    return FormatIsoCode(language.IsoAbbreviation, includeCountry);
                }
                default:
                {
                    // Any other format value yields an empty string, not null.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// With "en-us", includeCountry true gives "EN-US" and false gives "EN". A code without a
        /// hyphen is only uppercased.
        /// </summary>
        protected static string FormatIsoCode(string isoCode, bool includeCountry)
        {
            if (includeCountry)
            {
                return isoCode.ToUpper(CultureInfo.InvariantCulture);
            }
            var separatorPos = isoCode.IndexOf('-');
            if (separatorPos == -1)
            {
                return isoCode.ToUpper(CultureInfo.InvariantCulture);
            }
            return isoCode.Substring(0, separatorPos).ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Resource keys use underscores, so "en-US" is looked up as "en_US"; a missing key or a
        /// null code gives null.
        /// </summary>
        private static string FormatLanguageUsingStringResources(LanguageBase language, bool includeCountry)
        {
            // GetString looks the key up for the current UI culture.
            var rm = new ResourceManager(typeof(Async.LanguagesResource));
            var resourceString = language.IsoAbbreviation == null ? null : rm.GetString(language.IsoAbbreviation.Replace("-", "_"));
            if (!includeCountry && resourceString != null)
            {
                return StripCountry(resourceString);
            }
            return resourceString;
        }

        /// <summary>
        /// Cuts at the first parenthesis and trims, so "Chinese (Simplified, PRC)" gives "Chinese".
        /// Text without a parenthesis is returned unchanged.
        /// </summary>
        private static string StripCountry(string language)
        {
            var index = language.IndexOf('(');
            if (index >= 0)
            {
                return language.Substring(0, index).Trim();
            }
            return language;
        }

        public override bool Equals(object obj)
        {
            var l = obj as LanguageBase;
            if (l == null)
            {
                return false;
            }
            // A null code equals only another null code. Other fields are never compared, so
            // "en-US" equals "EN-us" even when their names differ.
            if (_isoAbbreviation == null != (l._isoAbbreviation == null))
            {
                return false;
            }
            if (_isoAbbreviation != null && !_isoAbbreviation.Equals(l._isoAbbreviation, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            return _isoAbbreviation ?? string.Empty;
        }

        /// <summary>
        /// A null code hashes to 0. Other codes hash their invariant-lowercased form, so case
        /// variants share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (_isoAbbreviation == null)
            {
                return 0;
            }
            return _isoAbbreviation.ToLowerInvariant().GetHashCode();
        }
    }
}
