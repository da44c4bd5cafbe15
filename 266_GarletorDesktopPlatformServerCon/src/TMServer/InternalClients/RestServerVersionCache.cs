/*
 * Fetches the application server version information once per base address and keeps it in a
 * process-wide dictionary guarded by a lock. Any exception makes the call return null without
 * storing anything.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using GsApi = GARLETOR.ApiClientSDK.GS;
using Rest_Client = GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.InternalClients
{
	internal static class RestServerVersionCache
	{
		public static GsApi.Models.RestVersionInfo GetApplicationServerVersions(string baseAddress)
		{
			try
			{
				lock (sync_object)
				{
					// A null baseAddress makes TryGetValue throw, and the outer catch turns that
					// into null. Keys compare ordinally, so addresses that differ only in case get
					// separate entries.
					if (!_serverVersionCache.TryGetValue(baseAddress, out var versionInfo))
					{
						var client = new Rest_Client.GroupShareClientProvider()
							.GetFactory<GsApi.IAuthClient, GsApi.AuthClient>(baseAddress)
							.AddStudioUserAgentHeader<GsApi.IAuthClient, GsApi.AuthClient>()
							.AddLogger((ILogger)LogProvider.GetLogger<GsApi.AuthClient>())
							.Build();

						var health = client.GetApplicationServerVersions();
						versionInfo = health?.VersionInfo;
						// A null response is stored too, so later calls for that address return
						// null without contacting the server; an exception before this line stores
						// nothing, so the next call tries again.
						_serverVersionCache.Add(baseAddress, versionInfo);
					}

					return versionInfo;
				}
			}
			catch
			{
				return null;
			}
		}

		private static readonly Dictionary<string, GsApi.Models.RestVersionInfo> _serverVersionCache = new Dictionary<string, GsApi.Models.RestVersionInfo>();
		private static readonly object sync_object = new object();
	}
}
