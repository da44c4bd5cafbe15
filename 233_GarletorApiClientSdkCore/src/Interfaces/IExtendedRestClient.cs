using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Core.Interfaces
{
    /// <summary>
    /// Interface defining the methods expected for an Extended REST client
    /// </summary>
    public interface IExtendedRestClient
    {
        /// <summary>
        /// Sends a request message to the server and returns the server response
        /// </summary>
        /// <param name="url">The url where the message will be sent</param>
        /// <param name="method">The HTTP method to use</param>
        /// <param name="requestMessage">The request message to send</param>
        /// <param name="cancellationToken">Token to tell the request to cancel</param>
        Task<HttpResponseMessage> SendRequestAsync(string url, HttpMethod method, HttpRequestMessage requestMessage, CancellationToken cancellationToken);
    }
}
