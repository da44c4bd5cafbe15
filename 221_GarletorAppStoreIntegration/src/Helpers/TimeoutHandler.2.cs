using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Helpers
{
	/// <summary>
	/// Used to call GetTimeout, as the HttpRequestMessage doesn't provide a method to do that.
	/// </summary>
	public class TimeoutHandler : DelegatingHandler
	{
		/// <summary>
		/// Add timeout to http requests
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// When the timeout is infinite there is no source, so the caller's token is passed on
			// unchanged.
			using (var cts = GetCancellationTokenSource(request, cancellationToken))
			{
				try
				{
					return await base.SendAsync(request, cts?.Token ?? cancellationToken);
				}
				catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
				{
					// A cancellation the caller did not request is treated as the timeout firing.
					// Cancellations the caller did request propagate as they are.
					throw new TimeoutException();
				}
			}
		}

		/// <summary>
		/// Returns null for an infinite timeout. Otherwise it returns a source that cancels on
		/// either the caller's token or the elapsed timeout. The caller owns and disposes it.
		/// </summary>
		private CancellationTokenSource GetCancellationTokenSource(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// A timeout set on the request takes precedence over DefaultTimeout.
			var timeout = request.GetTimeout() ?? DefaultTimeout;

			if (timeout == Timeout.InfiniteTimeSpan)
			{
				return null;
			}

			var cancelledAfterTimeoutCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
			cancelledAfterTimeoutCts.CancelAfter(timeout);
			return cancelledAfterTimeoutCts;
		}
		/// <summary>
		/// Default timeout - set to 100 seconds.
		/// </summary>
		public TimeSpan DefaultTimeout { get; set; } = TimeSpan.FromSeconds(100);
	}
}
