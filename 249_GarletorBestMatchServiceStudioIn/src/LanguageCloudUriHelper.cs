using System;
using System.Globalization;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// Makes the addresses of the cloud's web pages, on the web address of the signed-in account's region, in the user
    /// interface language.
    /// </summary>
    public class LanguageCloudUriHelper : ILanguageCloudUriHelper
    {
        private readonly Lazy<ILanguageCloudService> _languageCloudService;

        public LanguageCloudUriHelper(ILanguageCloudService languageCloudService)
            : this(new Lazy<ILanguageCloudService>(() => languageCloudService))
        {
        }

        /// <summary>
        /// The sign-in service is taken when an address is first asked for: the service itself makes its addresses
        /// through this helper, so the container builds the helper before the service.
        /// </summary>
        public LanguageCloudUriHelper(Lazy<ILanguageCloudService> languageCloudService)
        {
            _languageCloudService = languageCloudService;
        }

        /// <summary>
        /// The address with "https://" in front when it names no scheme; null and empty stay as they are.
        /// </summary>
        public string EnforceScheme(string url)
        {
            if (string.IsNullOrEmpty(url) || url.Contains(Uri.SchemeDelimiter))
            {
                return url;
            }

            return Uri.UriSchemeHttps + Uri.SchemeDelimiter + url;
        }

        public string GetLocalizedAccountWebpage(string accountId, string page = "dashboard")
        {
            return $"{GetLocalizedWebpage(page)}&accountId={Uri.EscapeDataString(accountId ?? string.Empty)}";
        }

        /// <summary>
        /// The cloud's page at the path, for the account the user works in.
        /// </summary>
        public string GetLanguageCloudWithAccountUrl(string page)
        {
            return GetLocalizedAccountWebpage(_languageCloudService.Value.ApiContext.SelectedTenantId, page);
        }

        public string GetLocalizedWebpage(string page = "dashboard")
        {
            var baseUrl = EnforceScheme(_languageCloudService.Value.ApiContext.UrlRegionalApiUi)?.TrimEnd('/');
            return $"{baseUrl}/{page}?lang={CultureInfo.CurrentUICulture.TwoLetterISOLanguageName}";
        }
    }
}
