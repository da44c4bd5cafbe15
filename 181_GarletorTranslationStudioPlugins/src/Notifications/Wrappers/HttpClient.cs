/*
 * Thin IHttpClient implementation: SendAsync and Dispose forward to one framework HttpClient
 * created in the constructor.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers
{
	/// <summary>
	/// Sends the requests through the handler chain it is given.
	/// </summary>
	public class HttpClient : IHttpClient
	{
		private readonly System.Net.Http.HttpClient _httpClient;

		public HttpClient(HttpMessageHandler handler)
		{
			_httpClient = new System.Net.Http.HttpClient(handler);
		}

		public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request) => _httpClient.SendAsync(request);

		/// <summary>
		/// Disposing the framework client also disposes the handler it was given, since that
		/// constructor disposes its handler.
		/// </summary>
		public void Dispose() => _httpClient.Dispose();
	}
}
