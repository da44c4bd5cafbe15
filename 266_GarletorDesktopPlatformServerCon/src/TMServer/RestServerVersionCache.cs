using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Communication;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Communication.Model;
using Garletor.Desktop.Logger;
using System;
using System.Collections.Generic;
using System.Net.Http;


namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
	internal static class RestServerVersionCache
	{
		//we're caching this separately for performance reasons
		//we don't want to wipe the entire munged-records cache too often because it's liable for updates
		//while the rest version infos should never change until Studio is restarted
		private static readonly Dictionary<string, RestVersionInfo> _serverVersionCache = new Dictionary<string, RestVersionInfo>();
		private static readonly object sync_object= new object();

		public static RestVersionInfo GetApplicationServerVersions (string baseAddress)
		{
			try{
				lock (sync_object){
					// The lock covers the HTTP call too, so concurrent callers for any server wait
					// for one fetch; a null result is cached as well, so a failed lookup is never
					// retried for that address.
					if (!_serverVersionCache.TryGetValue(baseAddress,out var restVersionInfo)){
						using (var httpClient = new HttpClient { BaseAddress = new Uri(baseAddress) })
						{
							var serverApi = new ServerApi(httpClient, LogProvider.GetLogger<ServerApi>());
							var serverHealth = serverApi.GetApplicationServerVersions();
							restVersionInfo = serverHealth?.VersionInfo;
						}

						_serverVersionCache.Add(baseAddress, restVersionInfo);
					}

					return restVersionInfo;
				}
			}
			catch{
				//retrieving the version information isn't  vital, don't bother the user
				//the version information will be used to put limits on the allowed lengths of some metadata fields
			}

			// Reached only when an exception was swallowed, including a malformed base address;
			// nothing is cached in that case, so the next call tries again.
			return null;
		}
	}
}
