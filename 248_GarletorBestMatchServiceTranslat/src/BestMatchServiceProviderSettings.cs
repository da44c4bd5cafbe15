using System;
using System.Collections.Generic;
using Garletor.BestMatchService.TranslationProvider.Settings.Model;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Newtonsoft.Json;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// The settings of a cloud translation provider, kept in its address as the program writes it:
    /// "languagecloud.translation.http://PROFILEID?SmartLookupEnabled=BOOL&amp;ProfileName=ESCAPEDNAME".
    /// The translation profile (engine) id is the address's host, the other settings are its query parameters.
    /// A machine translation provider's address ("bmslanguagecloud://machinetranslation?LanguagePairEngineMapping=ESCAPEDJSON")
    /// keeps the engine chosen for each language pair.
    /// </summary>
    public class BestMatchServiceProviderSettings
    {
        private const string SmartLookupEnabledParameter = "SmartLookupEnabled";
        private const string ProfileNameParameter = "ProfileName";
        private const string LanguagePairEngineMappingParameter = "LanguagePairEngineMapping";

        public BestMatchServiceProviderSettings(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            var builder = new TranslationProviderUriBuilder(uri);
            Scheme = uri.Scheme;
            TranslationProfileId = uri.Host;
            var profileName = builder[ProfileNameParameter];
            TranslationProfileName = profileName == null ? null : Uri.UnescapeDataString(profileName);
            IsSmartLookupEnabled = bool.TryParse(builder[SmartLookupEnabledParameter], out var smartLookup) && smartLookup;
            var mapping = builder[LanguagePairEngineMappingParameter];
            LanguagePairEngineMapping = mapping == null
                ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, string>(JsonConvert.DeserializeObject<Dictionary<string, string>>(Uri.UnescapeDataString(mapping)), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The key of a language pair in <see cref="LanguagePairEngineMapping"/>: "source/target" culture names, e.g. "en-US/de-DE".
        /// </summary>
        public static string GetLanguagePairKey(string sourceCultureName, string targetCultureName)
        {
            return sourceCultureName + "/" + targetCultureName;
        }

        /// <summary>
        /// The address's scheme, "languagecloud.translation.http" or "languagecloud.translation.https".
        /// </summary>
        public string Scheme { get; }

        public string TranslationProfileId { get; set; }

        public string TranslationProfileName { get; set; }

        /// <summary>
        /// When on, only segments that are not confirmed yet are looked up.
        /// </summary>
        public bool IsSmartLookupEnabled { get; set; }

        /// <summary>
        /// The machine translation engine id for each language pair key (<see cref="GetLanguagePairKey"/>).
        /// </summary>
        public Dictionary<string, string> LanguagePairEngineMapping { get; set; }

        /// <summary>
        /// Which kind of resource the settings dialog opens on: a translation engine (profile) or machine translation.
        /// </summary>
        public TranslationResourceType SelectedResourceType { get; set; }

        /// <summary>
        /// The address that holds these settings.
        /// </summary>
        public Uri Uri
        {
            get
            {
                var builder = new TranslationProviderUriBuilder(new Uri(Scheme + "://" + TranslationProfileId));
                builder[SmartLookupEnabledParameter] = IsSmartLookupEnabled.ToString();
                if (TranslationProfileName != null)
                {
                    builder[ProfileNameParameter] = Uri.EscapeDataString(TranslationProfileName);
                }

                if (LanguagePairEngineMapping != null && LanguagePairEngineMapping.Count > 0)
                {
                    builder[LanguagePairEngineMappingParameter] = Uri.EscapeDataString(JsonConvert.SerializeObject(LanguagePairEngineMapping));
                }

                return builder.Uri;
            }
        }
    }
}
