/*
 * Tracks LanguageCloudCal entries: registers one for a request URI and HTTP method, lists them
 * all, and lists expired ones for a tenant.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
    public interface ILanguageCloudCalReleaseManager
    {
        LanguageCloudCal RegisterCal(Uri currentRequestUri, HttpMethod method);

        List<LanguageCloudCal> GetExpiredCals(LanguageCloudCal currentCal, string selectedTenantId);

        List<LanguageCloudCal> GetAllCals();
    }
}
