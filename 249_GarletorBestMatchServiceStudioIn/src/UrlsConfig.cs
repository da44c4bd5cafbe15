using System.Configuration;
using System.Globalization;
using System.Linq;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// The cloud service's addresses, read from the program's configuration section "BestMatchServiceUrlsConfig":
    /// the sign-in service, the global API (which lists the regions and their APIs) and the help page for signing in.
    /// </summary>
    public class UrlsConfig : ConfigurationSection, IUrlsConfig
    {
        [ConfigurationProperty("auth0Url", IsRequired = true)]
        public string Auth0Url => this["auth0Url"] as string;

        [ConfigurationProperty("globalApiUrl", IsRequired = true)]
        public string GlobalApiUrl => this["globalApiUrl"] as string;

        [ConfigurationProperty("havingTroubleSigningInUrl", IsRequired = false)]
        public UrlConfig HavingTroubleSigningInUrl => this["havingTroubleSigningInUrl"] as UrlConfig;

        [ConfigurationProperty("languageConfig", IsRequired = false)]
        public LanguageConfig LanguageConfig => this["languageConfig"] as LanguageConfig;

        /// <summary>
        /// The address for the user interface language: its alternate where the address has one for the language (by
        /// its full name, then by its two-letter name), else the address itself.
        /// </summary>
        public static string GetUISpecificUrl(UrlConfig urlConfig)
        {
            var culture = CultureInfo.CurrentUICulture;
            var alternates = urlConfig.AlternateUrls?.Cast<AlternateUrl>().ToList();
            var alternate = alternates?.FirstOrDefault(a => string.Equals(a.Lang, culture.Name, System.StringComparison.OrdinalIgnoreCase))
                            ?? alternates?.FirstOrDefault(a => string.Equals(a.Lang, culture.TwoLetterISOLanguageName, System.StringComparison.OrdinalIgnoreCase));
            return alternate?.Url ?? urlConfig.Url;
        }
    }
}
