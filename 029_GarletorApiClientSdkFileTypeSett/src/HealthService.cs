/*
 * Calls the fts-service health and info endpoints with GET, with no query values and a null body,
 * and returns each body deserialized as a string. The token-less overloads forward
 * CancellationToken.None.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    public class HealthService : ClientBase, IHealthService
    {
    	public Task<string> PingServiceAsync()
		{
			return PingServiceAsync(CancellationToken.None);
		}

    	/// <summary>
    	/// The response is disposed once its content string has been read inside the using block.
    	/// </summary>
    	public async Task<string> PingServiceAsync(CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/health";
			// Query params
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}

    	public Task<string> GetVersionInfoAsync()
		{
			return GetVersionInfoAsync(CancellationToken.None);
		}

    	/// <summary>
    	/// This follows the same flow as PingServiceAsync, but against /api/fts-service/info.
    	/// </summary>
    	public async Task<string> GetVersionInfoAsync(CancellationToken cancellationToken)
		{
			// Path params
			string urlPath = $"/api/fts-service/info";
			// Query params
			// Body param
			object body = null;

			using (var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, body, cancellationToken).ConfigureAwait(false))
			{
				var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				return JsonConvertHelper.TryDeserializeObject<string>(responseContent);
			}
		}
    }
}
