using System;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Helpers
{
    /// <summary>
    /// Helper class for telemetrics reporting
    /// </summary>
    public static class TelemetricsUtil
    {
        /// <summary>
        /// Get the provider's identifier by parsing the uri for the part before the first colon.
        /// </summary>
        /// <param name="providerUri"></param>
        /// <returns>The provider's uri scheme or empty</returns>
        public static string GetProviderId(Uri providerUri)
        {
            var i = providerUri.AbsoluteUri.IndexOf(":", StringComparison.CurrentCulture);

            if (i == -1) return String.Empty;

            return providerUri.AbsoluteUri.Substring(0, i);
        }

        /// <summary>
        /// Get the provider's name from <see cref="ITranslationProviderWinFormsUI"/>.TypeName property
        /// </summary>
        /// <param name="providerUri"></param>
        /// <returns>provider type name or empty</returns>
        public static string GetProviderName(Uri providerUri)
        {
            var translationProviderWinFormsUIs = TranslationProviderManager.GetTranslationProviderWinFormsUIs();
            if (translationProviderWinFormsUIs != null)
            {
                // SingleOrDefault throws if more than one installed UI claims the same uri; zero
                // matches yields null and an empty result.
                var iTranslationProviderWinFormsUI = translationProviderWinFormsUIs.SingleOrDefault(f => f.SupportsTranslationProviderUri(providerUri));

                if (iTranslationProviderWinFormsUI != null)
                {
                    // Strips the ampersand mnemonic marker and any "..." ellipsis used in menu
                    // labels, so "&Provider..." becomes "Provider". Every occurrence is removed,
                    // not just leading or trailing ones.
                    return iTranslationProviderWinFormsUI.TypeName.Replace("&",string.Empty).Replace("...",string.Empty);
                }
            }

            return String.Empty;
        }
    }
}
