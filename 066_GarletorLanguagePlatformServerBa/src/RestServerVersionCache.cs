/*
 * Fetches a REST server's version info from its health endpoint and caches it for each base
 * address. The public method locks a shared dictionary, blocks on the async fetch, stores the
 * result and turns any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Model.Health;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client
{
#pragma warning disable CA1506 // Avoid excessive class coupling
	internal static class RestServerVersionCache
#pragma warning restore CA1506 // Avoid excessive class coupling
	{
		/// <summary>
		/// Keyed by the base address string exactly as given, so two spellings of one server are
		/// cached separately.
		/// </summary>
		private static readonly Dictionary<string, RestVersionInfo> _serverVersionCache = new Dictionary<string, RestVersionInfo>();
		private static readonly object sync_object = new object();

		// get the server versions, if we already fetched them before return the cached values
		public static RestVersionInfo GetApplicationServerVersions(string baseAddress)
		{
			// If anything throws (bad URI, network error, JSON failure), nothing is cached, so the
			// next call tries again.
			try
			{
				lock (sync_object)
				{
					if (!_serverVersionCache.TryGetValue(baseAddress, out var serverVersions))
					{
						// A null from a non-success status is cached too, so later calls return
						// null without refetching.
						serverVersions = GetApplicationServerVersionsAsync(baseAddress).Result;
						_serverVersionCache.Add(baseAddress, serverVersions);
					}

					return serverVersions;
				}
			}
			catch
			{
				// Cannot retrieve server version. return null to avoid crash.
				return null;
			}
		}

		private static async Task<RestVersionInfo> GetApplicationServerVersionsAsync(string baseAddress)
		{
			var httpClient = new HttpClient
			{
				BaseAddress = new Uri(baseAddress)
			};

			var response = httpClient.GetAsync("/api/resource-management/v1/health").Result;

			if (!response.IsSuccessStatusCode)
			{
				return null;
			}

			var content = await response.Content.ReadAsStringAsync();

			var healthInfo = JsonConvert.DeserializeObject<RestHealth>(content);

			return healthInfo.VersionInfo;
		}
	}
}
