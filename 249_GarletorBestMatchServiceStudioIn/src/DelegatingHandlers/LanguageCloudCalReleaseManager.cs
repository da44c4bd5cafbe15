/*
 * Decides which tenant-scoped language cloud cals can be released as requests move between
 * tenants. RegisterCal stamps each request with its tenant and a fence value, and GetExpiredCals
 * later compares that value with the shared SynchronizationFence. If no newer request has
 * registered since, the cached cals of other tenants are returned. Otherwise the request's own cal
 * is returned if its tenant is not the selected one. GetAllCals drains the cache.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{

	internal class LanguageCloudCalReleaseManager : ILanguageCloudCalReleaseManager
	{

		private const string TenantQueryIdentifier = "tenant=LC-";

		private readonly SynchronizationFence _fence;
		/// <summary>
		/// Holds at most one cal per tenant; it is cleared on every ProcessRegisteredCals or
		/// GetAllCals call.
		/// </summary>
		private readonly ConcurrentDictionary<string, LanguageCloudCal> _previouslyUsedCals;
		private readonly Dictionary<Regex, HttpMethod> _expireWhitelist;
		private readonly ILogger<LanguageCloudCalReleaseManager> _logger;

		public LanguageCloudCalReleaseManager(ILogger<LanguageCloudCalReleaseManager> logger)
		{
			_logger = logger;

			_fence = new SynchronizationFence();
			_previouslyUsedCals = new ConcurrentDictionary<string, LanguageCloudCal>();
			// Requests that match this pattern are GET calls on a studio-bff v1 projects path with
			// no "files" after it; their cals are only cached, never used to expire others.
			_expireWhitelist = new Dictionary<Regex, HttpMethod> { { new Regex(@"\/studio-bff\/v1\/projects\/*((?!files).)*$"), HttpMethod.Get } };
		}

		public LanguageCloudCal RegisterCal(System.Uri currentRequestUri, HttpMethod method)
		{
			// Don't expire cals for requests in the expiration whitelist
			var currentRequestInExpireWhitelist = _expireWhitelist.Any(s => s.Value == method && s.Key.IsMatch(currentRequestUri.AbsolutePath));
			// For example, the query "?tenant=LC-abc" splits into "?" and "abc", giving "abc". A
			// query without the identifier yields the whole query string, and an empty query
			// yields null.
			var tenant = currentRequestUri.Query.Split(new[] { TenantQueryIdentifier }, System.StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
			// Signal both advances the shared fence and returns the new value, so the value is
			// unique per registration.
			var currentCal = new LanguageCloudCal() { TenantId = tenant, FenceValue = _fence.Signal(), ReleaseExpiredCals = !currentRequestInExpireWhitelist };

			_logger.LogDebug($"Fence {currentCal.FenceValue} - {currentCal.TenantId}: RegisterCal");
			return currentCal;
		}

		public List<LanguageCloudCal> GetExpiredCals(LanguageCloudCal currentCal, string selectedTenantId)
		{
			var callsToRelease = new List<LanguageCloudCal>();

			// Cals with no tenant are neither cached nor released.
			if (string.IsNullOrEmpty(currentCal.TenantId)) { return callsToRelease; }

			if (!currentCal.ReleaseExpiredCals)
			{
				// TryAdd keeps an existing entry, so a cached cal for the same tenant is not
				// replaced.
				_previouslyUsedCals.TryAdd(currentCal.TenantId, currentCal);
				return callsToRelease;
			}

			// IsWaiting is false only when no RegisterCal has run since this cal was stamped, so
			// only the latest request sweeps the cache.
			if (!_fence.IsWaiting(currentCal.FenceValue)) { return ProcessRegisteredCals(currentCal, selectedTenantId); }

			// If the tenant is still being used and is not the selected tenant, release it
			if (currentCal.TenantId != selectedTenantId)
			{
				_logger.LogDebug($"Fence {_fence} - {currentCal.FenceValue} - {currentCal.TenantId}: Releasing tenant {currentCal.TenantId}");
				return new List<LanguageCloudCal> { currentCal };
			}

			// If the tenant is still being used and the selected tenant, do nothing and wait for the selected tenant to change.
			return callsToRelease;
		}

		/// <summary>
		/// Returns every cached cal and empties the cache.
		/// </summary>
		public List<LanguageCloudCal> GetAllCals()
		{
			var callsToRelease = new List<LanguageCloudCal>();

			foreach (var cal in _previouslyUsedCals) { callsToRelease.Add(cal.Value); }

			_previouslyUsedCals.Clear();
			return callsToRelease;
		}
		private List<LanguageCloudCal> ProcessRegisteredCals(LanguageCloudCal currentCal, string selectedTenantId)
		{
			var callsToRelease = new List<LanguageCloudCal>();
			var logPrefix = $"Fence {_fence} - {currentCal.FenceValue} - {currentCal.TenantId}:";

			// Cals for the selected tenant and the current tenant are dropped by the Clear below
			// without being returned.
			foreach (var cal in _previouslyUsedCals)
			{
				// Don't release any tenants if the selected tenant or the current cals tenant are in the cache
				if (cal.Key != selectedTenantId && cal.Key != currentCal.TenantId)
				{
					_logger.LogDebug(logPrefix + " Releasing tenant " + cal.Key);
					callsToRelease.Add(cal.Value);
				}
			}

			_previouslyUsedCals.Clear();
			_logger.LogDebug(logPrefix + " Saved tenant " + currentCal.TenantId + " for later release");
			// After the sweep, the cache holds only the current cal.
			_previouslyUsedCals.TryAdd(currentCal.TenantId, currentCal);
			return callsToRelease;
		}
	}
}
