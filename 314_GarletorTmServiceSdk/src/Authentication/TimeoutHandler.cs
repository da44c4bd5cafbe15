/*
 * Limits how long each request may take by cancelling it after the timeout stored on the request,
 * or after 180 seconds when none is stored, while still honouring the caller's own cancellation
 * token.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.TmService.Sdk.Authentication
{
    public class TimeoutHandler : DelegatingHandler
    {
        static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(180); // 3 minutes

        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The using block disposes the linked source only after the awaited response
            // completes; a null source is allowed and simply skipped.
            using (var cts = GetCancellationTokenSource(request, cancellationToken))
            {
                return await base.SendAsync(request, (cts?.Token ?? cancellationToken)).ConfigureAwait(false);
            }
        }

        private CancellationTokenSource GetCancellationTokenSource(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var timeout = request.GetTimeout() ?? DefaultTimeout;
            // InfiniteTimeSpan is -1 ms, the one negative value CancelAfter accepts. Returning
            // null here sends the caller's token through unchanged.
            if (timeout == Timeout.InfiniteTimeSpan)
                // No need to create a CTS if there's no timeout
                return null;
            // Linking keeps caller cancellation working. A zero timeout cancels at once, and the
            // resulting cancellation exception looks the same as one caused by the caller.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cts.CancelAfter(timeout);
            return cts;
        }
    }
}
