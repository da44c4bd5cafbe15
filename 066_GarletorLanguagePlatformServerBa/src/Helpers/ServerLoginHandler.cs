/*
 * Passes each request down the HttpClient handler chain, first refreshing the bearer token when
 * the credentials held since construction have expired. The refresh asks the connection service
 * silently, then, if that gives nothing or an expired token, asks again through the studio object;
 * a token found is set as the Authorization header.
 */
using System;
using System.Windows.Forms; 
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Helpers
{
    public class ServerLoginHandler : DelegatingHandler
    {
        /// <summary>
        /// Serializes the refresh so concurrent requests don't each start their own credential
        /// lookup at once.
        /// </summary>
        private readonly object _lock = new object();
        readonly IServerConnectionService _service;
        readonly UserCredentials _userCredentials;
        readonly IStudio _studio;

        public ServerLoginHandler(UserCredentials credentials,
            IServerConnectionService service, IStudio studio)
        {
            _userCredentials = credentials;
            _service = service;
            _studio = studio;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Only the host is kept, under the http scheme, so port, path and the request's own
            // scheme are dropped from what the service is given.
            var uri = new Uri("http://" + request.RequestUri.Host);

            if (_userCredentials.SsoCredentials.HasExpired)
            {
                lock (_lock)
                {
                    // if the token from when we constructed the object is expired, see what the service has now.
                    var newCredentials = _service.GetUserCredentials(uri, false);
                    if (newCredentials == null || newCredentials.SsoCredentials.HasExpired)
                    {
                        // we HAVE to show the popup, not just silent pull credentials from the web service or we won't be able to refresh the authentication
                        _studio.Invoke(new MethodInvoker(() =>
                        {
                            newCredentials = _service.GetUserCredentials(uri, true);
                        }));
                    }
                    // If both lookups return null the request still goes out, with no
                    // Authorization header set by this handler.
                    if (newCredentials != null)
                    {
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", newCredentials.SsoCredentials.AuthToken);
                    }
                }
            }
            
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // context.
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            return response;
        }
    }
}
