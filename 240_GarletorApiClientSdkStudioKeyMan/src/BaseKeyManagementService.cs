/*
 * Sends key-management HTTP requests either through the inherited RestClient or through a
 * short-lived HttpClient of its own. Subclasses set _endpoint to a relative path in their
 * constructor. SetServerUrl puts a server address in front of it. Once _endpoint starts with
 * "http", SendRequestAsync switches to a direct send. A direct send creates a new handler and
 * client for each call, turns any non-null content into a string body, and disposes both when the
 * call ends.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioKeyManagement
{
    public abstract class BaseKeyManagementService : Core.ClientBase
    {
        /// <summary>
        /// Holds the path set by a subclass, which SetServerUrl then rewrites in place. Only its
        /// prefix is checked when choosing a transport.
        /// </summary>
        protected string _endpoint;

        public void SetServerUrl(string serverUrl)
        {
            _endpoint = serverUrl + _endpoint;
        }

        protected async Task<HttpResponseMessage> SendRequestAsync(string url, HttpMethod method, object requestContent,
          CancellationToken cancellationToken)
        {
            // The transport is chosen from _endpoint, not from the url argument. The url passed in
            // is sent unchanged on either path.
            if (_endpoint.StartsWith("http"))
            {
                return await SendDirectRequestAsync(url, method, requestContent, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                return await RestClient.SendRequestAsync(url, method, requestContent, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task<HttpResponseMessage> SendDirectRequestAsync(string url, HttpMethod method, object requestContent,
            CancellationToken cancellationToken)
        {
            using (var httpClientHandler = new HttpClientHandler())
            {
                using (var httpClient = new HttpClient(httpClientHandler))
                {
                    // Only Deflate is turned on, so a response compressed any other way reaches
                    // the caller undecoded.
                    if (httpClientHandler.SupportsAutomaticDecompression)
                        httpClientHandler.AutomaticDecompression = DecompressionMethods.Deflate;

                    // The body is built once, but only POST and PUT use it. GET and DELETE ignore
                    // it.
                    var message = requestContent is null ? null : CreateMessage(requestContent);
                    if (method == HttpMethod.Post)
                    {
                        return await httpClient.PostAsync(url, message, cancellationToken);
                    }
                    else if (method == HttpMethod.Get)
                    {
                        return await httpClient.GetAsync(url, cancellationToken);
                    }
                    else if (method == HttpMethod.Put)
                    {
                        return await httpClient.PutAsync(url, message, cancellationToken);
                    }
                    else if (method == HttpMethod.Delete)
                    {
                        return await httpClient.DeleteAsync(url, cancellationToken);
                    }
                    else
                    {
                        // Any method other than these four, such as PATCH, fails here before a
                        // request is sent.
                        throw new System.MissingMethodException($"method {method} not supported");
                    }
                }
            }
        }

        /// <summary>
        /// The body text is whatever ToString returns for the object, so a string argument goes
        /// through as itself. Compression is skipped unless useCompression is true.
        /// </summary>
        private static HttpContent CreateMessage(object stringContent, bool useCompression = false)
        {
          var content = new StringContent(stringContent.ToString());
          if (!useCompression)
          {
            return content;

          }

          var compressedStream = new System.IO.MemoryStream();
          // Passing true for leaveOpen keeps compressedStream usable after the deflate stream is
          // done with it.
          var deflateStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Compress, true);

          content.CopyToAsync(deflateStream).Wait();
          deflateStream.Flush();
          // The stream is rewound so that StreamContent reads the compressed bytes from the start.
          compressedStream.Position = 0;
          var compressedContent = new StreamContent(compressedStream);
          compressedContent.Headers.ContentEncoding.Add("deflate");

          return compressedContent;
        }
    }
}
