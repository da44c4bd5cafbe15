/*
 * Decides which LanguageCloudCal objects can be released as requests move between tenants.
 * RegisterCal stamps each request with the tenant taken from its query and a rising fence number,
 * and GetExpiredCals is later called with that cal and the currently selected tenant. Cals kept
 * for later sit in a shared per-tenant dictionary, which the latest-registered request sorts
 * through and GetAllCals drains completely. Whether a cal is still the latest is judged against
 * the shared SynchronizationFence.
 */
namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Text.RegularExpressions;

    using Microsoft.Extensions.Logging;

    [CLSCompliant(false)]
    public class LanguageCloudCalReleaseManager : ILanguageCloudCalReleaseManager
    {
        private const string TenantQueryIdentifier = "tenant=LC-";

        private readonly ILogger<LanguageCloudCalReleaseManager> _logger;

        private readonly SynchronizationFence _fence;

        private readonly ConcurrentDictionary<string, LanguageCloudCal> _previouslyUsedCals;

        private readonly Dictionary<Regex, HttpMethod> _expireWhitelist;

        public LanguageCloudCalReleaseManager(ILogger<LanguageCloudCalReleaseManager> logger)
        {
            this._logger = logger;
            this._fence = new SynchronizationFence();
            this._previouslyUsedCals = new ConcurrentDictionary<string, LanguageCloudCal>();

            // Requests matching this table never release expired cals; the one entry covers GET
            // requests whose path after /studio-bff/v1/projects does not contain files.
            this._expireWhitelist = new Dictionary<Regex, HttpMethod>
                                        {
                                            {
                                                new Regex(@"\/studio-bff\/v1\/projects\/*((?!files).)*$"),
                                                HttpMethod.Get
                                            }
                                        };
        }

        public LanguageCloudCal RegisterCal(Uri currentRequestUri, HttpMethod method)
        {
            var expireIsNotWhitelisted = !this._expireWhitelist.Any(
                                             s => s.Value == method
                                                  && s.Key.IsMatch(currentRequestUri.AbsolutePath));

            // The tenant is the text after the last tenant=LC- marker: ?tenant=LC-abc gives abc,
            // later parameters stay attached to it, a query without the marker comes back whole,
            // and an empty query gives null.
            var tenantId =
                currentRequestUri.Query.Split(
                    new[]
                        {
                            TenantQueryIdentifier
                        },
                    StringSplitOptions.RemoveEmptyEntries).LastOrDefault();

            var newCal = new LanguageCloudCal
                             {
                                 TenantId = tenantId,
                                 FenceValue = this._fence.Signal(),
                                 ReleaseExpiredCals = expireIsNotWhitelisted
                             };

            this._logger.LogDebug($"Fence {newCal.FenceValue} - {newCal.TenantId}: RegisterCal");

            return newCal;
        }

        public List<LanguageCloudCal> GetExpiredCals(LanguageCloudCal currentCal, string selectedTenantId)
        {
            var cals = new List<LanguageCloudCal>();

            // Cals without a tenant are neither stored nor released.
            if (string.IsNullOrEmpty(currentCal.TenantId))
            {
                return cals;
            }

            if (!currentCal.ReleaseExpiredCals)
            {
                // Whitelisted requests only remember their cal; TryAdd keeps any cal already
                // stored for that tenant.
                this._previouslyUsedCals.TryAdd(currentCal.TenantId, currentCal);
                return cals;
            }

            // Not waiting means nothing was registered after this cal, so it decides which stored
            // cals to release.
            if (!this._fence.IsWaiting(currentCal.FenceValue))
            {
                return this.ProcessRegisteredCals(currentCal, selectedTenantId);
            }

            // A newer request exists: this cal is released at once unless its tenant is still
            // selected, and the store is left untouched.
            if (currentCal.TenantId != selectedTenantId)
            {
                this._logger.LogDebug(
                    $"Fence {this._fence} - {currentCal.FenceValue} - {currentCal.TenantId}: Releasing tenant {currentCal.TenantId}");
                return new List<LanguageCloudCal> { currentCal };
            }

            return cals;
        }

        public List<LanguageCloudCal> GetAllCals()
        {
            var cals = new List<LanguageCloudCal>();

            foreach (var kvp in this._previouslyUsedCals)
            {
                cals.Add(kvp.Value);
            }

            // Emptying the store means later calls will not return these cals again.
            this._previouslyUsedCals.Clear();

            return cals;
        }

        private List<LanguageCloudCal> ProcessRegisteredCals(
            LanguageCloudCal currentCal,
            string selectedTenantId)
        {
            var cals = new List<LanguageCloudCal>();

            var fencePrefix = $"Fence {this._fence} - {currentCal.FenceValue} - {currentCal.TenantId}:";

            foreach (var kvp in _previouslyUsedCals)
            {
                // Example: stored tenants A, B and C, selected B, current C: only A is released;
                // after Clear the store holds just C, and the stored B entry is dropped without
                // being released.
                if (kvp.Key != selectedTenantId && kvp.Key != currentCal.TenantId)
                {
                    this._logger.LogDebug($"{fencePrefix} Releasing tenant {kvp.Key}");
                    cals.Add(kvp.Value);
                }
            }

            this._previouslyUsedCals.Clear();
            this._logger.LogDebug($"{fencePrefix} Saved tenant {currentCal.TenantId} for later release");
            this._previouslyUsedCals.TryAdd(currentCal.TenantId, currentCal);

            return cals;
        }
    }
}
