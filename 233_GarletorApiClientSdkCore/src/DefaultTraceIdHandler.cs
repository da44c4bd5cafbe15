/*
 * Delegating handler that stamps each outgoing request with a trace id header before passing it on
 * down the pipeline; the header is named TR_ID unless another name is passed.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Core
{
    public class DefaultTraceIdHandler : DelegatingHandler
    {
        public const string LanguageCloudTraceIdHeader = "TR_ID";
        private string _headerName;

        public DefaultTraceIdHandler(string headerName = LanguageCloudTraceIdHeader)
        {
            _headerName = headerName;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // Don't stomp on an existing TR_ID header.
            if (!request.Headers.Contains(_headerName))
            {
                // Each request gets a fresh GUID, and a header already set by the caller or an
                // earlier handler is left as it is.
                request.Headers.Add(_headerName, Guid.NewGuid().ToString());
            }

            return await base.SendAsync(request, cancellationToken);
        }
    }
}
