/*
 * Wraps an injected HttpClient to call three server REST endpoints: health and versions, the list
 * of identity providers, and an exchange of a bearer token for a SAML token. Each call has an
 * async form and a blocking wrapper. Every await uses ConfigureAwait(false), so the wrappers can
 * block on GetAwaiter().GetResult() without needing the caller's synchronization context.
 * BuildIdentityProviderList sits on top of the provider call. It merges the server's SAML
 * providers after two built-in choices. The health call is shared by the version lookup and by
 * IsRest, which checks whether the server speaks REST.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Communication.Model;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Security;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Communication
{
    public class ServerApi
    {
        /// <summary>
        /// All endpoint paths are relative, so this client must carry a BaseAddress pointing at the
        /// server; otherwise HttpClient rejects every request.
        /// </summary>
        private readonly HttpClient _client;
        private readonly ILogger<ServerApi> _logger;

        /// <summary>
        /// Paths are resolved against the client's base address, so they start with a slash and
        /// carry no host.
        /// </summary>
        private static class RestEndpoints
        {
            public const string Health = @"/api/resource-management/v1/health";
            public const string IdentityProviders = @"/authentication/api/identityproviders";
            public const string SamlTokenFromBearer = @"/authentication/api/samltokenfrombearer";
        }

        public ServerApi(HttpClient client, ILogger<ServerApi> logger)
        {
            _client = client;
            _logger = logger;
        }

        /// <summary>
        /// The result always starts with the built-in GARLETOR and Windows entries. Each provider
        /// returned by the server is appended after them as a SingleSignOnSaml2 entry that keeps
        /// its sign-in URL.
        /// </summary>
        public ObservableCollection<IdentityProvider> BuildIdentityProviderList()
        {
            var identityProviders = new ObservableCollection<IdentityProvider>
                                    {
                                        new IdentityProvider
                                        {
                                            Name = "garletorAuth",
                                            DisplayName = StringResources.IdentityProvider_GarletorAuthentication,
                                            Type = IdentityProviderType.GarletorAuthentication
                                        },
                                        new IdentityProvider
                                        {
                                            Name = "winAuth",
                                            DisplayName = StringResources.IdentityProvider_WindowsAuthentication,
                                            Type = IdentityProviderType.WindowsAuthentication
                                        }
                                    };
            try
            {
                var restProviders = GetIdentityProviders();

                // Null here means the provider request got a non-success status, so only the two
                // built-in entries are offered.
                if (restProviders == null)
                {
                    return identityProviders;
                }

                foreach (var provider in restProviders)
                {
                    identityProviders.Add(new IdentityProvider
                    {
                        Name = provider.Name,
                        DisplayName = provider.DisplayName,
                        SigninUrl = provider.SigninUrl,
                        Type = IdentityProviderType.SingleSignOnSaml2
                    });
                }

                return identityProviders;
            }
            catch (Exception e)
            {
                // Any failure, including a network error thrown by the blocking call, is logged
                // and yields null rather than the two built-in entries. Callers must handle null.
                _logger.LogError(e, "An error occured");
                return null;
            }
        }
        /// <summary>
        /// Blocks the calling thread until the async call completes. GetResult rethrows the
        /// original exception rather than an AggregateException.
        /// </summary>
        public RestHealth GetApplicationServerVersions()
        {
            return GetApplicationServerVersionsAsync().GetAwaiter().GetResult();
        }

        public async Task<RestHealth> GetApplicationServerVersionsAsync()
        {
            var response = await GetApplicationServerVersionsInternalAsync().ConfigureAwait(false);

            // On a non-success status the caller gets null. On success the body is deserialized
            // into RestHealth, and missing JSON fields stay null.
            if (response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<RestHealth>(body);
            }

            return null;
        }
        
        public List<IdentityProviderResponse> GetIdentityProviders()
        {
            return GetIdentityProvidersAsync().GetAwaiter().GetResult();
        }
        public async Task<List<IdentityProviderResponse>> GetIdentityProvidersAsync()
        {
            // The relative path is resolved against the client's base address. Transport failures
            // are not caught here and propagate to the caller.
            var response = await _client.GetAsync(RestEndpoints.IdentityProviders).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<List<IdentityProviderResponse>>(body);
            }

            // possibly a 401 = IDP is of type windows = no identity providers
            // return null => only anonymous

            return null;
        }

        public bool IsRest()
        {
            return IsRestAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reuses the health request. Any other non-success status returns false, and connection
        /// errors propagate as exceptions.
        /// </summary>
        public async Task<bool> IsRestAsync()
        {
            var response = await GetApplicationServerVersionsInternalAsync().ConfigureAwait(false);

            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                // If we contacted Swagger endpoint we will get this response. Swagger don't return 404 even if endpoint doesn't exist
                throw new HttpRequestException(StringResources.ApplicationServerNotReachable);
            }

            // For example, a 200 gives true and a 404 gives false. Only the 400 case above throws.
            return response.IsSuccessStatusCode;
        }
        
        public string SamlTokenFromBearer(string bearer)
        {
            return SamlTokenFromBearerAsync(bearer).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns the response body unparsed as the SAML token, or an empty string on any
        /// non-success status. Callers therefore test for empty, not null.
        /// </summary>
        public async Task<string> SamlTokenFromBearerAsync(string bearer)
        {
            var request = PrepareSamlTokenFromBearerRequest(bearer);
            var response = await _client.SendAsync(request).ConfigureAwait(false);

            return response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;
        }
        
        /// <summary>
        /// Builds a POST with a relative URI, so it only works when sent through a client that has
        /// a base address. The header value becomes "Bearer " followed by the token text.
        /// </summary>
        internal static HttpRequestMessage PrepareSamlTokenFromBearerRequest(string bearer)
        {
            var request = new HttpRequestMessage()
            {
                RequestUri = new Uri(RestEndpoints.SamlTokenFromBearer, UriKind.Relative),
                Method = HttpMethod.Post,
                Headers =
                {
                    // This header has to be named "Authorization" instead of just the "Proxy-Authorization".
                    // Bearer token is used only for identify request consumer client. Bearer supports only GET requests. Because of this security restrictions
                    // there is no other option to send bearer token to receive SAML token without using standard .NET HttpClient . TL Server handle
                    // Authorization header as Proxy-Authorization header same if it would be send with Proxy header as name
                    { "Authorization", new AuthenticationHeaderValue("Bearer", bearer).ToString() }
                }
            };

            return request;
        }

        /// <summary>
        /// One request that both GetApplicationServerVersionsAsync and IsRestAsync use. Each caller
        /// interprets the status code in its own way.
        /// </summary>
        private async Task<HttpResponseMessage> GetApplicationServerVersionsInternalAsync()
        {
            return await _client.GetAsync(RestEndpoints.Health).ConfigureAwait(false);
        }
    }
}
