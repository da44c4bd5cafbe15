/*
 * Coordinates single-instance behaviour. GetExistingInstance looks for another running instance
 * through discovery and checks that it answers, and StartStudioInstanceService publishes this
 * process so that later instances can find it. Dispose tears down the published service if one was
 * started.
 */
using System;
using System.Net.Sockets;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
	internal class InstanceManager : IDisposable
	{
		private ILog _log = GlobalServices.LoggingService.GetLogger(typeof(InstanceManager).Name);

		private Studio _studio;
		private StudioInstanceServiceHost _host;

		public InstanceManager(Studio studio)
		{
			_studio = studio;
		}

		/// <summary>
		/// Returns null when no address is discovered or when the first one fails to answer a ping.
		/// Only the first discovered address is tried, and the others are only logged.
		/// </summary>
		public IStudioProxy GetExistingInstance()
		{
			StudioInstanceDiscovery discovery = new StudioInstanceDiscovery(StudioInstanceServiceHost.GetAddressPrefix());

			string[] discoveredAddresses = discovery.GetServiceAddresses();

			if (discoveredAddresses.Length == 0)
			{
				return null;
			}

			_log.InfoFormat("Found {0} existing instances:", discoveredAddresses.Length);
			foreach (string discoveredAddress in discoveredAddresses)
			{
				_log.InfoFormat("Instance address: {0}", discoveredAddress);
			}

			try
			{
				StudioProxy proxy = new StudioProxy(discoveredAddresses[0]);
				// The ping forces a real round trip, because creating the proxy alone does not
				// contact the remote endpoint.
				proxy.Ping();

				return proxy;
			}
			catch (Exception)
			{
				// The exposed service address is there but not valid, meaning it is possibly
				// orphaned because the instance that created it did not exit gracefully.
				return null;
			}
		}

		public void StartStudioInstanceService()
		{
			_host = new StudioInstanceServiceHost(_studio);
			_host.Open();
		}

		/// <summary>
		/// The host exists only after StartStudioInstanceService has run, hence the null check.
		/// </summary>
		public void Dispose()
		{
			if (_host != null)
			{
				_host.Dispose();
			}
		}
	}
}
