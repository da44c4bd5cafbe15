/*
 * Obtains an access token by posting client credentials to a configured token endpoint and reading
 * the access_token field from the JSON reply. Credentials and endpoint are fixed at construction.
 * Each call to GetAccessTokenAsync makes a fresh request, with no caching and no use of
 * expires_in.
 */
namespace OpenAI.Provider.Services
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Newtonsoft.Json;

    public class AccessTokenProvider
    {
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly string _tokenEndpoint;
        private readonly HttpClient _httpClient;

        public AccessTokenProvider(string clientId, string clientSecret, string tokenEndpoint)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            _tokenEndpoint = tokenEndpoint;
            // Each provider owns its own HttpClient and reuses it for every token request it
            // makes.
            _httpClient = new HttpClient();
        }

        public async Task<string> GetAccessTokenAsync()
        {
            // Form-encoded body using the client_credentials grant, with a fixed audience value
            // sent alongside the client id and secret.
            var requestBody = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("client_id", _clientId),
                new KeyValuePair<string, string>("client_secret", _clientSecret),
                new KeyValuePair<string, string>("grant_type", "client_credentials"),
                new KeyValuePair<string, string>("audience", "https://api.vendor.example")
            });

            var response = await _httpClient.PostAsync(_tokenEndpoint, requestBody);

            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                var tokenResponse = JsonConvert.DeserializeObject<AccessTokenResponse>(content);
                // Yields null when the body deserializes to null, such as an empty body, and also
                // when the access_token field is missing.
                return tokenResponse?.access_token;
            }

            // Every non-success status ends here; the status code and response body are not
            // carried in the exception.
            throw new Exception("Failed to obtain access token");
        }
    }

    /// <summary>
    /// Shape of the token JSON; property names match the reply's snake_case keys, so Newtonsoft
    /// binds them without attributes.
    /// </summary>
    public class AccessTokenResponse
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
    }
}
