using Garletor.Desktop.ProductTelemetrics.Contracts;
using System.ServiceModel;

namespace Garletor.Desktop.ProductTelemetrics.Client
{
	/// <summary>
	/// Contains extensions to service interfaces that assist with connection management.
	/// </summary>
	static public class ProductTelemetricsClientExtensions
	{
		/// <summary>
		/// Closes the specified client, and aborts the client if an exception occurs,
		/// or if the channel is faulted.
		/// </summary>
		public static void Close(this IProductTelemetrics client)
		{
			// Channels from ChannelFactory implement ICommunicationObject; anything else has no
			// connection to close, so nothing is done.
			if (!(client is ICommunicationObject clientBase))
				return;

			// Closing a faulted channel throws, so it is aborted instead.
			if (clientBase.State == CommunicationState.Faulted)
				clientBase.Abort();
			else
				try
				{
					clientBase.Close();
				}
				catch (System.Exception)
				{
					// Abort releases the channel after a failed close; the original exception
					// still reaches the caller.
					clientBase.Abort();
					throw;
				}
		}
	}
}
