/*
 * Client side of the instance service: it builds a named-pipe channel to another instance's
 * endpoint and forwards each IStudioProxy call to it. The endpoint path appends
 * StudioInstanceService.ServiceEndpointName to the discovered base address, matching the relative
 * endpoint the host adds.
 */
using System;
using System.ServiceModel;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
	internal class StudioProxy : IStudioProxy, IDisposable
	{
		private string _baseAddress;

		private ChannelFactory<IStudioInstanceService> _channelFactory;
		private IStudioInstanceService _serviceProxy;

		public StudioProxy(string baseAddress)
		{
			_baseAddress = baseAddress;
			_channelFactory = new ChannelFactory<IStudioInstanceService>(new NetNamedPipeBinding(),
									new EndpointAddress(_baseAddress + "/" + StudioInstanceService.ServiceEndpointName));
			// Creating the channel does not contact the remote process. The first call such as
			// Ping opens it, so connection failures surface there.
			_serviceProxy = _channelFactory.CreateChannel();
		}

		#region IStudioProxy Members

		public void Ping()
		{
			_serviceProxy.Ping();
		}

		public void Activate()
		{
			_serviceProxy.Activate();
		}

	    public void ProcessCommandLine(CommandLineArguments commandLine)
		{
			_serviceProxy.ProcessCommandLine(commandLine);
		}

		#endregion

		/// <summary>
		/// The channel is closed before the factory that produced it.
		/// </summary>
		public void Dispose()
		{
			((IClientChannel) _serviceProxy).Close();
			_channelFactory.Close();
		}
	}
}
