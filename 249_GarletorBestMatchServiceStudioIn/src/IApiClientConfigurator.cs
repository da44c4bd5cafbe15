/*
 * Declares a fluent setup for one API client. Each With method returns an IApiClientConfigurator
 * so calls can chain, setting the base URL, LanguageCloudCal use, encryption, tenant, timeout and
 * concurrency limits. GetClient then yields a TService typed as IService.
 */
using Garletor.ApiClientSdk.Core;
using System;
using System.Threading.RateLimiting;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface IApiClientConfigurator
    {
        IService GetClient<IService, TService>() where TService : ClientBase, IService, new();
        IApiClientConfigurator WithBaseUrl(string baseUrl);
        IApiClientConfigurator WithCal(bool useCal);
        IApiClientConfigurator WithEncryption(EncryptionContext encryptionContext);
        IApiClientConfigurator WithMultiTenant(string tenantId);
        IApiClientConfigurator WithTimeout(TimeSpan timeout);

        /// <summary>
        /// ConcurrencyLimiterOptions from System.Threading.RateLimiting sets how many operations
        /// may run at once and how many may wait in the queue.
        /// </summary>
        IApiClientConfigurator WithRateLimiting(ConcurrencyLimiterOptions concurrencyLimiterOptions);
    }
}
