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
        private readonly ILanguageCloudService _languageCloudService;

        public LanguageCloudUriHelper(ILanguageCloudService languageCloudService)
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

        public string GetLocalizedWebpage(string page = "dashboard")
        {
            var baseUrl = EnforceScheme(_languageCloudService.ApiContext.UrlRegionalApiUi)?.TrimEnd('/');
            return $"{baseUrl}/{page}?lang={CultureInfo.CurrentUICulture.TwoLetterISOLanguageName}";
        }
    }
}
