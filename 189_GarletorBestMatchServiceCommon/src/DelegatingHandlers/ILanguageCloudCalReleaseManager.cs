using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    /// <summary>
    /// Keeps track of the concurrent access licenses taken per tenant and tells which to release.
    /// </summary>
    public interface ILanguageCloudCalReleaseManager
    {
        LanguageCloudCal RegisterCal(Uri currentRequestUri, HttpMethod method);

        List<LanguageCloudCal> GetExpiredCals(LanguageCloudCal currentCal, string selectedTenantId);

        List<LanguageCloudCal> GetAllCals();
    }
}
