/*
 * Adds a trace id header to every outgoing request before passing it on to the next handler in the
 * chain. The header name defaults to TraceIdHeader but can be overridden.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    internal class DefaultTraceIdHandler : DelegatingHandler
    {
        public const string TraceIdHeader = "TR_ID";
        private readonly string _headerName;

        public DefaultTraceIdHandler(string headerName = TraceIdHeader)
        {
            _headerName = headerName;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // A header the caller already set is kept, so a supplied id wins. Only when it is
            // missing is a fresh GUID string added.
            if (!request.Headers.Contains(_headerName))
            {
                request.Headers.Add(_headerName, Guid.NewGuid().ToString());
            }

            return await base.SendAsync(request, cancellationToken);
        }
    }
}
