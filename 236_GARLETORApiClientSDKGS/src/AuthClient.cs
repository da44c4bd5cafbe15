/*
 * Sends authentication and server-health requests through the inherited RestClient and turns the
 * responses into SDK model objects. The health-check methods never throw: they return a model
 * whose Message holds either the failure status and body or the exception text. The login,
 * refresh, OTP and token-exchange methods instead throw on a non-success status through
 * EnsureSuccessStatusCode. Each synchronous method blocks on its async counterpart. Each overload
 * without a CancellationToken forwards CancellationToken.None.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    public class AuthClient : GroupshareClientBase, IAuthClient
    {
        /// <summary>
        /// Prefix for the identity-provider, token and SAML endpoints only; health checks, OTP
        /// validation and token exchange build their own paths.
        /// </summary>
        private const string BaseUrl = "/authentication/api";

        public RestHealth GetApplicationServerVersions()
        {
            // Blocks the calling thread until the async call completes; since that call catches
            // every exception, this wrapper returns a RestHealth rather than throwing.
            return GetApplicationServerVersionsAsync().GetAwaiter().GetResult();
        }

        public async Task<RestHealth> GetApplicationServerVersionsAsync()
        {
            try
            {
                using (HttpResponseMessage response =
                    await GetApplicationServerVersionsInternalAsync("v1").ConfigureAwait(false))
                {
                    // The error body is read only on failure; on success the body is read once,
                    // inside the return expression below.
                    string content = response.IsSuccessStatusCode
                        ? null
                        : await GetResponseMessage(response).ConfigureAwait(false);

                    // For example, a 503 response with body "down" yields a RestHealth whose
                    // Message is "Server responded with 503 message: down".
                    return response.IsSuccessStatusCode
                        ? JsonConvert.DeserializeObject<RestHealth>(
                            await response.Content.ReadAsStringAsync().ConfigureAwait(false))
                        : new RestHealth
                        {
                            Message = string.Format("Server responded with {0} message: {1}", ((int) response.StatusCode),
                                content)
                        };
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from sending, reading or JSON parsing, becomes a
                // RestHealth with only Message set.
                return new RestHealth {Message = e.Message};
            }
        }

        public ServiceHealth GetApplicationServerVersionsV2()
        {
            return GetApplicationServerVersionsV2Async().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Same flow as GetApplicationServerVersionsAsync, but it queries the v2 health path and
        /// deserializes a ServiceHealth.
        /// </summary>
        public async Task<ServiceHealth> GetApplicationServerVersionsV2Async()
        {
            try
            {
                using (HttpResponseMessage response =
                    await GetApplicationServerVersionsInternalAsync("v2").ConfigureAwait(false))
                {
                    string content = response.IsSuccessStatusCode
                        ? null
                        : await GetResponseMessage(response).ConfigureAwait(false);

                    return response.IsSuccessStatusCode
                        ? JsonConvert.DeserializeObject<ServiceHealth>(
                            await response.Content.ReadAsStringAsync().ConfigureAwait(false))
                        : new ServiceHealth
                        {
                            Message = string.Format("Server responded with {0} message: {1}", ((int) response.StatusCode),
                                content)
                        };
                }
            }
            catch (Exception e)
            {
                return new ServiceHealth {Message = e.Message};
            }
        }

        public async Task<List<IdentityProviderResponse>> GetIdentityProvidersAsync()
        {
            const string uri = BaseUrl + "/identityproviders";
            using (HttpResponseMessage response =
                await RestClient.SendRequestAsync(uri, HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false))
            {
                // A non-success status throws HttpRequestException here, so the parsing below only
                // sees successful responses.
                response.EnsureSuccessStatusCode();
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                // An empty body yields an empty list rather than the null that deserializing an
                // empty string would return.
                if (string.IsNullOrEmpty(content))
                {
                    return new List<IdentityProviderResponse>();
                }

                return JsonConvert.DeserializeObject<List<IdentityProviderResponse>>(content);
            }
        }

        public bool IsRest()
        {
            return IsRestAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Unlike GetApplicationServerVersionsAsync, this catches nothing, so network failures
        /// propagate to the caller.
        /// </summary>
        public async Task<bool> IsRestAsync()
        {
            using (HttpResponseMessage response = await GetApplicationServerVersionsInternalAsync("v1").ConfigureAwait(false))
            {
                // A 400 response is turned into an exception; any other status maps to true for
                // 2xx and false otherwise.
                return response.StatusCode == HttpStatusCode.BadRequest
                    ? throw new HttpRequestException()
                    : response.IsSuccessStatusCode;
            }
        }

        public async Task<LoginResponse> LoginAsync(string userName, string password, string scopes,
            CancellationToken cancellationToken, string clientId = null)
        {
            const string uri = BaseUrl + "/token";

            // Form fields for a password grant posted to the token endpoint.
            IDictionary<string, string> parameters = new Dictionary<string, string>
            {
                {"username", userName},
                {"password", password},
                {"scope", scopes},
                {"grant_type", "password"}
            };

            // client_id is sent only when a non-empty value is supplied.
            if (!string.IsNullOrEmpty(clientId))
            {
                parameters.Add("client_id", clientId);
            }

            var formContent = new FormUrlEncodedContent(parameters);
            using (HttpResponseMessage response =
                await RestClient.SendRequestAsync(uri, HttpMethod.Post, formContent, cancellationToken)
                    .ConfigureAwait(false))
            {
                // Checks the URI of the request that produced this response, which differs from
                // the token URI only after a redirect; a path containing "configure2FA" throws
                // before the status check.
                if (response.RequestMessage.RequestUri.AbsolutePath.Contains("configure2FA"))
                {
                    throw new MfaNotConfiguredException("2FA required but not yet configured.");
                }

                response.EnsureSuccessStatusCode();

                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                // A successful body that does not parse as a LoginResponse is treated as a
                // multi-factor code: the raw text goes into MfaCode and all other fields keep
                // their defaults.
                try
                {
                    return JsonConvert.DeserializeObject<LoginResponse>(content);
                }
                catch (JsonSerializationException)
                {
                    return new LoginResponse {MfaCode = content};
                }
                catch (JsonReaderException)
                {
                    return new LoginResponse {MfaCode = content};
                }
            }
        }

        public Task<LoginResponse> LoginAsync(string userName, string password, string scopes, string clientId = null)
        {
            return LoginAsync(userName, password, scopes, CancellationToken.None, clientId);
        }

        public Task<LoginResponse> LoginRefreshAsync(string clientId, string clientToken, string refreshToken)
        {
            return LoginRefreshAsync(clientId, clientToken, refreshToken, CancellationToken.None);
        }

        public async Task<LoginResponse> LoginRefreshAsync(string clientId, string clientToken, string refreshToken,
            CancellationToken cancellationToken)
        {
            const string uri = BaseUrl + "/token";
            // Refresh-token grant; the clientToken argument is sent as client_secret.
            HttpContent parameters = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("grant_type", "refresh_token"),
                new KeyValuePair<string, string>("client_id", clientId),
                new KeyValuePair<string, string>("client_secret", clientToken),
                new KeyValuePair<string, string>("refresh_token", refreshToken)
            });
            using (HttpResponseMessage response =
                await RestClient.SendRequestAsync(uri, HttpMethod.Post, parameters, cancellationToken)
                    .ConfigureAwait(false))
            {
                // A rejected refresh throws here instead of returning an empty LoginResponse.
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<LoginResponse>(
                    await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        public string SamlTokenFromBearer()
        {
            return SamlTokenFromBearerAsync().GetAwaiter().GetResult();
        }

        public async Task<string> SamlTokenFromBearerAsync()
        {
            const string uri = BaseUrl + "/samltokenfrombearer";
            using (HttpResponseMessage response =
                await RestClient.SendRequestAsync(uri, HttpMethod.Post, null, CancellationToken.None).ConfigureAwait(false))
            {
                // A failure status returns an empty string, so callers cannot tell a failure from
                // a successful empty body.
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;
            }
        }

        public async Task<LoginResponse> ValidateTwoFactorAsync(string userName, string otpCode, string otpToken,
            CancellationToken cancellationToken)
        {
            // This path does not start with BaseUrl.
            const string uri = "/api/authentication/token/validateOTP";
            // The otpCode argument is sent under the field name otpSecret.
            HttpContent parameters = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("username", userName),
                new KeyValuePair<string, string>("otpSecret", otpCode),
                new KeyValuePair<string, string>("otpToken", otpToken)
            });
            using (HttpResponseMessage response =
                await RestClient.SendRequestAsync(uri, HttpMethod.Post, parameters, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<LoginResponse>(
                    await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        public Task<LoginResponse> ValidateTwoFactorAsync(string userName, string otpCode, string otpToken)
        {
            return ValidateTwoFactorAsync(userName, otpCode, otpToken, CancellationToken.None);
        }

        public async Task<string> TokenExchangeAsync(string ssoToken, CancellationToken cancellationToken)
        {
            const string uri = "/tokenexchange";
            // ssoToken must be Base64. The decoded bytes are read as UTF-8 text and posted
            // verbatim as a form-encoded body. Invalid Base64 throws FormatException before any
            // request is sent.
            HttpContent content = new StringContent(Encoding.UTF8.GetString(Convert.FromBase64String(ssoToken)),
                Encoding.UTF8, "application/x-www-form-urlencoded");
            using (HttpResponseMessage response = await RestClient
                .SendRequestAsync(uri, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                // Returns the raw response body without parsing it.
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        public Task<string> TokenExchangeAsync(string ssoToken)
        {
            return TokenExchangeAsync(ssoToken, CancellationToken.None);
        }

        private async Task<HttpResponseMessage> GetApplicationServerVersionsInternalAsync(string version)
        {
            const string uri = "/api/resource-management";
            // For example, version "v2" requests "/api/resource-management/v2/health". The caller
            // owns the returned response and disposes it.
            return await RestClient.SendRequestAsync($"{uri}/{version}/health", HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the text used in health-check failure messages: an empty string for a null
        /// response, the response's ToString output when it has no content, and otherwise the body
        /// text.
        /// </summary>
        private async Task<string> GetResponseMessage(HttpResponseMessage message)
        {
            if (message == null)
            {
                return string.Empty;
            }

            if (message.Content == null)
            {
                return message.ToString();
            }
            return await message.Content.ReadAsStringAsync();
        }
    }
}
