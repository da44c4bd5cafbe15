using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Garletor.AppStoreIntegration.Helpers
{
    /// <summary>
    /// MessageHandler that allows you to specify timeout per request using <see cref="HttpRequestExtension.SetTimeout(HttpRequestMessage, System.TimeSpan)"/> extension method.
    /// </summary>
    public class TimeoutHandler : DelegatingHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeoutHandler"/> class.
        /// </summary>
        public TimeoutHandler()
        {
        }

        /// <summary>
        /// Gets or sets the default timeout to use when calling <see cref="SendAsync"/>.
        /// </summary>
        public TimeSpan DefaultTimeout { get; set; } = TimeSpan.FromSeconds(100);

        /// <summary>
        /// Send HTTP request.
        /// </summary>
        /// <param name="request">The HTTP Request object.</param>
        /// <param name="cancellationToken">The CancellationToken object.</param>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            using CancellationTokenSource cts = GetCancellationTokenSource(request, cancellationToken);
            // A cancellation while the caller's token is not cancelled is treated as the timeout
            // and rethrown as TimeoutException. Caller cancellations propagate unchanged.
            try
            {
                // With no timeout source, the caller's token is used as is.
                var result = await base.SendAsync(request, cts?.Token ?? cancellationToken);
                return result;
            }
            catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
            {
                throw new TimeoutException();
            }
        }

        private CancellationTokenSource GetCancellationTokenSource(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // A timeout set on the request takes precedence over DefaultTimeout, which is 100
            // seconds unless changed.
            TimeSpan timeout = request.GetTimeout() ?? DefaultTimeout;
            if (timeout == Timeout.InfiniteTimeSpan)
            {
                // No need to create a CTS if there's no timeout
                return null;
            }
            else
            {
                // Linked, so either the caller's token or the timeout cancels the send.
                CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                cts.CancelAfter(timeout);
                return cts;
            }
        }
    }
}
