using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// The settings of a cloud translation provider, kept in its address as the program writes it:
    /// "languagecloud.translation.http://PROFILEID?SmartLookupEnabled=BOOL&amp;ProfileName=ESCAPEDNAME".
    /// The translation profile (engine) id is the address's host, the other settings are its query parameters.
    /// </summary>
    public class BestMatchServiceProviderSettings
    {
        private const string SmartLookupEnabledParameter = "SmartLookupEnabled";
        private const string ProfileNameParameter = "ProfileName";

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

                return builder.Uri;
            }
        }
    }
}
