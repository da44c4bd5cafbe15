using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
	/// <summary>
	/// Attaches the session id held by the shared EncryptionContext to every outgoing request as an
	/// encrypted-session-id header, then passes the request on.
	/// </summary>
	internal class LanguageCloudEncryptionHandler : DelegatingHandler
	{
		/// <summary>
		/// The custom header to pass the encryption session on
		/// </summary>
		private const string LanguageCloudEncryptiongHeader = "encrypted-session-id";

		private readonly EncryptionContext _encryptionContext;        

		internal LanguageCloudEncryptionHandler(EncryptionContext encryptionContext)
		{			
            _encryptionContext = encryptionContext;
        }

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			AddSessionIdToRequest(request);

			return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
		}

		private void AddSessionIdToRequest(HttpRequestMessage request)
		{
			// Read on each send, so a session id set on the context after construction applies to
			// later requests.
			string sessionId = _encryptionContext.SessionId;

			// Null, empty or whitespace ids add no header.
			if (!string.IsNullOrWhiteSpace(sessionId))
			{
				request.Headers.Add(LanguageCloudEncryptiongHeader, sessionId);
			}
		}
	}
}
