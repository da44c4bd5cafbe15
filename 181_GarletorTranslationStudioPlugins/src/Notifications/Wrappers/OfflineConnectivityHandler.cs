/*
 * A handler in an HttpClient pipeline that checks the platform's connectivity status before each
 * request. For any of the listed offline statuses it logs the address and returns a made-up
 * response without touching the network; for every other status the request goes on to the inner
 * handler.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers
{
	/// <summary>
	/// While the program knows it is offline, requests are answered at once with 503 (service unavailable)
	/// instead of being sent.
	/// </summary>
	public class OfflineConnectivityHandler : DelegatingHandler
	{
		private readonly ILogger<OfflineConnectivityHandler> _logger;
		private readonly INetworkConnectivity _networkConnectivity;

		public OfflineConnectivityHandler(ILoggerFactory loggerFactory, INetworkConnectivity networkConnectivity)
		{
			_logger = loggerFactory.CreateLogger<OfflineConnectivityHandler>();
			_networkConnectivity = networkConnectivity;
		}

		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			switch (_networkConnectivity.Status)
			{
				case ConnectivityStatus.Offline:
				case ConnectivityStatus.Disconnected:
				case ConnectivityStatus.NoInternet:
				case ConnectivityStatus.NoInternetConnection:
				case ConnectivityStatus.NoConnectivity:
				case ConnectivityStatus.NetworkOffline:
					_logger.LogInformation($"Offline: {request.RequestUri} is not asked");
					// RequestMessage is filled in as it would be on a real response, so code that
					// reads the request from the response still finds it.
					return Task.FromResult(new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { RequestMessage = request });
				default:
					return base.SendAsync(request, cancellationToken);
			}
		}
	}
}
