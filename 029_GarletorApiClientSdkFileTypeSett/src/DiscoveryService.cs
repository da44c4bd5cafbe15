using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileTypeSettings.Models;
using Garletor.ApiClientSdk.FileTypeSettings.QueryParameters;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
	/// <summary>
	/// Makes the service unknown to all Eureka clients, and when the required number of requests (default: 85% of all requests) arrive in 1 minute, the service is shut down in all clients caches.
	/// </summary>
    public class DiscoveryService : ClientBase, IDiscoveryService
    {
		/**
* Makes the service unknown to all Eureka clients, and when the required number of requests (default: 85% of all requests) arrive in 1 minute, the service is shut down in all clients caches.
* @returns {Task<GenericResponse>} A task that represents the asynchronous operation.
*/
		public Task<GenericResponse> MarkServiceDownInEureka() {
			// The overload without a token cannot be cancelled; it forwards CancellationToken.None
			// so both overloads share one request path.
			return MarkServiceDownInEureka(CancellationToken.None);
		}
		/// <summary>
		/// Makes the service unknown to all Eureka clients, and when the required number of requests (default: 85% of all requests) arrive in 1 minute, the service is shut down in all clients caches.
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<GenericResponse> MarkServiceDownInEureka(CancellationToken cancellationToken) {
			var path = "/api/fts-service/discovery/take-offline";
			// The PUT carries no body; the route alone selects the action, so the request is the
			// same each time it is sent.
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, null,
				cancellationToken).ConfigureAwait(false)) {
				// The body is read as text before the response is disposed at the end of the using
				// block; reading after that point would fail.
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				// The result is whatever the helper makes of the text, so callers should be ready
				// for an empty or partial result when the body is not a GenericResponse.
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}
		/**
* Restores the availability of the FTS service in all clients.
* @returns {Task<GenericResponse>} A task that represents the asynchronous operation.
*/
		public Task<GenericResponse> MarkServiceUpInEureka() {
			return MarkServiceUpInEureka(CancellationToken.None);
		}
		/// <summary>
		/// Restores the availability of the FTS service in all clients.
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<GenericResponse> MarkServiceUpInEureka(CancellationToken cancellationToken) {
			// This route is the counterpart of take-offline and is also sent as a bodyless PUT.
			var path = "/api/fts-service/discovery/bring-online";
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, null,
				cancellationToken).ConfigureAwait(false)) {
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseContent);
			}
		}
	}
}
