/*
 * Sends an HTTP request and returns the response task; disposing releases the underlying client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface
{
	public interface IHttpClient : IDisposable
	{
		Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
	}
}
