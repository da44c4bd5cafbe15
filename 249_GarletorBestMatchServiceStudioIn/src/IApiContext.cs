/*
 * Declares the shared state for cloud calls. It holds the access and refresh tokens, the signed-in
 * flag, the selected tenant and user, the region list, and global, regional and push URLs. It also
 * exposes caches for translation resources and language codes, plus a ClearLogin operation.
 */
using Garletor.ApiClientSdk.GlobalRegions;
using Garletor.BestMatchServiceStudioIntegration.Common.Caches;
using System.Collections.Generic;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface IApiContext
    {
        string AccessToken { get; set; }
        /// <summary>
        /// ApplicationInstanceId, ApplicationKey, Audience and ClientId are read-only here and
        /// share their names with IBestMatchServiceSettings.
        /// </summary>
        string ApplicationInstanceId { get; }
        string ApplicationKey { get; }
        string Audience { get; }
        string ClientId { get; }
        bool HasAccountLoggedIn { get; set; }
        string RefreshToken { get; set; }
        ICollection<RegionResponse> Regions { get; set; }

        string SelectedTenantId { get; set; }

        ITranslationResourcesCache TranslationResourcesCache { get; }

        /// <summary>
        /// The cloud's language codes and their languages, read on first use.
        /// </summary>
        Garletor.BestMatchService.Common.Caches.ILanguageCodesMappingCache LanguageCodesMappingCache { get; }

        /// <summary>
        /// UrlAuth0 is the only URL without a setter; the global, push and regional URLs can all be
        /// reassigned.
        /// </summary>
        string UrlAuth0 { get; }

        string UrlGlobalApi { get; set; }

        string UrlPushNotifications { get; set; }

        string UrlRegionalApi { get; set; }

        string UrlRegionalApiUi { get; set; }

        string UserId { get; set; }

        void ClearLogin();
    }
}
