using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.RateLimiting;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
	/// <summary>
	/// Takes one permit from the shared RateLimiter for each request before passing it on.
	/// </summary>
	internal class RateLimitedHandler : DelegatingHandler
	{
		private readonly RateLimiter _limiter;
		public RateLimitedHandler(RateLimiter limiter)
		{
			_limiter = limiter;
		}
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
			CancellationToken cancellationToken)
		{
			// The lease is disposed only after the inner send completes, so the permit is held for
			// the whole call.
			using (var lease = await _limiter.AcquireAsync(1, cancellationToken).ConfigureAwait(false))
			{
				if (lease.IsAcquired)
				{
					return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
				}
			}
			// A denied lease never reaches the inner handler; the caller gets a locally built 400
			// response instead.
			return new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent("Too many requests in a given amount of time") };
		}
	}
}
