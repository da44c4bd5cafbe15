/*
 * Routes subscription-service HTTP calls either through the inherited RestClient or through a new
 * HttpClient built for each request. Derived services set _endpoint to a relative path in their
 * constructor, and SetServerUrl can then put a server URL in front of it. Once the resulting value
 * starts with "http", SendRequestAsync takes the direct path. Request bodies are sent as string
 * content.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Garletor.ApiClientSdk.Core;

namespace Garletor.ApiClientSdk.StudioSubscription 
{
    public abstract class BaseSubscriptionService : ClientBase
    {
        protected string _endpoint;

        public void SetServerUrl(string serverUrl)
        {
            // Prepends rather than replaces, so it must run after the derived constructor has set
            // the path, and calling it twice stacks two server prefixes.
            this._endpoint = serverUrl + this._endpoint;
        }

        /// <summary>
        /// check if this is a custom endpoint and send as requested
        /// </summary>
        protected async Task<HttpResponseMessage> SendRequestAsync(string url, HttpMethod method, object requestContent, CancellationToken cancellationToken)
        {
            // The check is on _endpoint, not on the url argument, so a service that never called
            // SetServerUrl always uses RestClient.
            if (this._endpoint.StartsWith("http"))
            {
                return await this.SendDirectRequestAsync(url, method, requestContent, cancellationToken).ConfigureAwait(false);
            }

            return await this.RestClient.SendRequestAsync(url, method, requestContent, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Perform a direct request call.
        /// </summary>
        private async Task<HttpResponseMessage> SendDirectRequestAsync(string url, HttpMethod method, object requestContent, CancellationToken cancellationToken)
        {
            using (var handler = new HttpClientHandler())
            using (var httpClient = new HttpClient(handler))
            {
                if (handler.SupportsAutomaticDecompression)
                {
                    // Only deflate-encoded responses are decompressed automatically.
                    handler.AutomaticDecompression = DecompressionMethods.Deflate;
                }
                // Compression is always off here, so the body is simply requestContent.ToString().
                var httpContent = (requestContent != null) ? CreateMessage(requestContent, false) : null;
                if (method == HttpMethod.Post)
                {
                    return await httpClient.PostAsync(url, httpContent, cancellationToken);
                }
                if (method == HttpMethod.Get)
                {
                    return await httpClient.GetAsync(url, cancellationToken);
                }
                if (method == HttpMethod.Put)
                {
                    return await httpClient.PutAsync(url, httpContent, cancellationToken);
                }
                if (method == HttpMethod.Delete)
                {
                    return await httpClient.DeleteAsync(url, cancellationToken);
                }

                // Any other verb, such as PATCH, throws instead of sending.
                throw new MissingMethodException(string.Format("method {0} not supported", method));
            }
        }

        private static HttpContent CreateMessage(object stringContent, bool useCompression)
        {
            var input = new StringContent(stringContent.ToString());
            if (!useCompression)
            {
                return input;
            }

            var compressedStream = new MemoryStream();
            // The true argument leaves compressedStream open after compression, so it can still be
            // read.
            Stream zipStream = new DeflateStream(compressedStream, CompressionMode.Compress, true);
            input.CopyToAsync(zipStream).Wait();
            zipStream.Flush();
            // Rewinds so StreamContent reads the compressed bytes from the start.
            compressedStream.Position = 0;
            var outputStreamContent = new StreamContent(compressedStream)
            {
                Headers = { ContentEncoding = { "deflate" } }
            };
            return outputStreamContent;
        }
    }
}
