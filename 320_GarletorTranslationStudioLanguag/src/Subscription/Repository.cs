/*
 * Holds two pieces of subscription plumbing: a raw string store kept in one file under the
 * versioned user app-data folder, and a per-account cache of subscription packages.
 * SubscriptionCache keys its entries by account id, falling back to the selected tenant when none
 * is given, and serves an entry while it is less than an hour old. Otherwise it calls the
 * StudioBFF service for that account. Known API failures are turned into packages with Expired,
 * IpRestricted or Unlicensed status, and every outcome, including a null package, is written back
 * to the injected dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Versioning;
using System.IO;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationStudio.LanguageCloud.Subscription.Data;
using Garletor.TranslationStudio.LanguageCloud.Subscription.Domain;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    internal class StringFileRepository : IRepository<string>
    {
        /// <summary>
        /// The path is static, so it is computed once and shared by every instance.
        /// </summary>
        private static readonly string SubscriptionFilePath = Path.Combine(VersionedPaths.UserAppDataPath, "subscription.sdllic");

        public void Persist(string fileContent)
        {
            // Replaces the whole file content on every write.
            File.WriteAllText(SubscriptionFilePath, fileContent);
        }

        public string Get()
        {
            // A missing file reads as null rather than throwing.
            if (!File.Exists(SubscriptionFilePath))
            {
                return null;
            }

            return File.ReadAllText(SubscriptionFilePath);
        }

        public void Remove()
        {
            // Removing when no file exists does nothing.
            if (!File.Exists(SubscriptionFilePath))
            {
                return;
            }

            File.Delete(SubscriptionFilePath);
        }
    }

    internal class SubscriptionCache : ISubscriptionCache
    {
        private readonly ConcurrentDictionary<string, CacheItem<ISubscriptionPackage>> _cache;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IApiContext _apiContext;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly ILogger<SubscriptionCache> _log;

        public SubscriptionCache(IApiClientBuilder apiClientBuilder, IApiContext apiContext, IJoinableTaskFactory joinableTaskFactory, ConcurrentDictionary<string, CacheItem<ISubscriptionPackage>> cache, ILogger<SubscriptionCache> log)
        {
            _apiClientBuilder = apiClientBuilder;
            _apiContext = apiContext;
            _joinableTaskFactory = joinableTaskFactory;
            _log = log;

            // The dictionary comes from the caller, so any other holder of the same instance sees
            // the same entries and the effects of Clear.
            _cache = cache;
        }

        public void Clear()
        {
            _cache.Clear();
        }

        public ISubscriptionPackage Get(string accountId = null, bool forceRefresh = false)
        {
            // Blocks the caller until GetAsync completes, running it through the joinable task
            // factory.
            return _joinableTaskFactory.Run(async () => await GetAsync(accountId, forceRefresh));
        }

        public async Task<ISubscriptionPackage> GetAsync(string accountId = null, bool forceRefresh = false)
        {
            if (accountId == null)
            {
                // The resolved id becomes the cache key, so null and the selected tenant's id
                // share one entry.
                accountId = _apiContext.SelectedTenantId;
            }

            if (!forceRefresh)
            {
                var cacheHit = _cache.TryGetValue(accountId, out CacheItem<ISubscriptionPackage> result);
                // An entry is served only before its expiry; for example, an entry written at
                // 10:00 UTC expires at 11:00, so a call at 10:59 returns it and a call at 11:00
                // fetches again. forceRefresh skips this check but still overwrites the entry
                // below.
                if (cacheHit && DateTime.UtcNow < result.Expiration)
                {
                    return result.Item;
                }
            }

            // The client is scoped to this account, so each cache key is fetched in its own tenant
            // context.
            var client = _apiClientBuilder.CreateConfigurator()
                .WithMultiTenant(accountId)
                .GetClient<IStudioBFFService, StudioBFFService>();

            ISubscriptionPackage package = null;

            try
            {
                // ensure the call happens on the background thread
                var response = await client.GetSubscriptionWithPackageAsync()
                                           .ConfigureAwait(false);
                
                package = ToPackage(new SubscriptionWithPackageResponseAdapter(response)
                {
                    Status = PackageStatus.Valid
                });
            }
            catch (ApiUnauthorizedException unauthorized)
            {
                // Unauthorized is treated as an expired subscription: IsActive false yields
                // IsExpired true.
                _log.LogWarning(exception: unauthorized, message: "Failed to get package. Cloud subscription may be expired.");

                package = ToPackage(new SubscriptionWithPackageResponseAdapter()
                {
                    DisplayName = string.Empty,
                    IsActive = false,
                    Status = PackageStatus.Expired
                });
            }
            catch (IpRestrictedException ipRestricted)
            {
                // IP restriction keeps the package active but marks its status IpRestricted.
                _log.LogWarning(exception: ipRestricted, message: "Failed to get package. IP restricted for current account.");

                package = ToPackage(new SubscriptionWithPackageResponseAdapter()
                {
                    DisplayName = string.Empty,
                    IsActive = true,
                    Status = PackageStatus.IpRestricted
                });
            }
            catch (ApiForbiddenException forbidden)
            {
                // Forbidden keeps the package active but marks it Unlicensed.
                _log.LogWarning(exception: forbidden, message: "Failed to get package. Cloud accound does not have Studio usage entitlement.");

                package = ToPackage(new SubscriptionWithPackageResponseAdapter()
                {
                    DisplayName = string.Empty,
                    IsActive = true,
                    Status = PackageStatus.Unlicensed
                });
            }
            catch (Exception e)
            {
                // Any other failure leaves package null, and that null is cached for an hour like
                // a real result, so callers get null until expiry or a forced refresh.
                _log.LogError(exception: e, message: "Failed to update subscription cache");
            }

            // The indexer overwrites any existing entry, so concurrent refreshes of one account
            // leave whichever finishes last.
            _cache[accountId] = new CacheItem<ISubscriptionPackage>
            {
                Item = package,
                Expiration = DateTime.UtcNow.AddHours(1)
            };

            return package;
        }

        private static ISubscriptionPackage ToPackage(ISubscriptionWithPackageResponse subscription)
        {
            // A null response maps to null; missing entitlements become an empty benefit list, and
            // IsExpired is the inverse of IsActive.
            var package = subscription == null ? null : new SubscriptionPackage
            {
                Name = subscription.DisplayName,
                Benefits = subscription.Entitlements?.ToList() ?? new List<ISubscriptionBenefit>(),
                IsExpired = !subscription.IsActive,
                Status = subscription.Status,
            };
            return package;
        }
    }
}
