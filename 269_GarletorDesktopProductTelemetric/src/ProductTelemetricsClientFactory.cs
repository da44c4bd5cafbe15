using Garletor.Desktop.ProductTelemetrics.Common;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Garletor.Desktop.ProductTelemetrics.Client
{
	/// <summary>
	/// Provides methods that instantiate service client objects with the specified parameters.
	/// </summary>
	static public class ProductTelemetricsClientFactory
	{
		/// <summary>
		/// Get the service client for the configured local service address.
		/// </summary>
		static public IProductTelemetrics GetLocalClient()
		{
			var serviceAddress = Settings.GetLocalAddress();

			return GetLocalClient(serviceAddress);
		}

		/// <summary>
		/// Get the service client associated with the specified URI on the local machine.
		/// </summary>
		static public IProductTelemetrics GetLocalClient(string uri)
		{
			// A malformed or relative uri throws UriFormatException before any binding or factory
			// is created.
			var localAddress = new System.Uri(uri);

			var endpointAddress = new EndpointAddress(localAddress);

			Binding binding = Settings.SetUpLocalBinding();

			// The factory is neither kept nor closed here, so the caller only ever manages the
			// returned channel, through the Close extension.
			ChannelFactory<IProductTelemetrics> factory = new ChannelFactory<IProductTelemetrics>(binding);
			return factory.CreateChannel(endpointAddress);
		}
	}
}
