namespace Garletor.ApiClientSdk.StudioSubscription
{
    using System.Linq;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    using Garletor.ApiClientSdk.Core;
    using Garletor.ApiClientSdk.StudioSubscription.Model;
    using Garletor.Core.Cryptography;

    /// <summary>
    /// Service used for managing encryption sessions between clients and server
    /// </summary>
    public class EncryptionService : BaseSubscriptionService, IEncryptionService
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public EncryptionService()
            : base()
        {
            // Relative path; SetServerUrl can turn it into an absolute URL, which then makes
            // requests bypass the RestClient.
            this._endpoint = "/studio-subscription/v1/encryption-handshake";
        }

        /// <summary>Generates the public key.</summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public async Task<AsymmetricEncryptionInfo> GeneratePublicKeyAsync(CancellationToken cancellationToken)
        {
            // The body "test" is a fixed value; this POST only serves to start a handshake and get
            // back the server's public key.
            using (var response = await this.SendRequestAsync(this._endpoint, HttpMethod.Post, "test", cancellationToken).ConfigureAwait(false))
            {
                // Response properties are matched using camelCase names.
                var publicKey = JsonConvert.DeserializeObject<RSAParametersJson>(await response.Content.ReadAsStringAsync().ConfigureAwait(false), new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() });
                // The session id comes back in a header, not the body; when that header is
                // missing, GetValues throws.
                var sessionId = response.Headers.GetValues("Encrypted-Session-Id").First();

                return new AsymmetricEncryptionInfo
                           {
                               PublicKey = publicKey,
                               SessionId = sessionId
                           }; 
            }
        }

        /// <summary>
        /// Sends the encrypted symmetric key to the server.
        /// </summary>
        /// <param name="clientEncryptedSymmetricKey">the session key, encrypted with the public key</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public async Task<string> RetrieveEncryptedSessionKeyAsync(string clientEncryptedSymmetricKey, CancellationToken cancellationToken)
        {
            // PUT on the same endpoint as the key request; the encrypted symmetric key is sent as
            // the plain body text.
            using (var response = await this.SendRequestAsync(this._endpoint, HttpMethod.Put, clientEncryptedSymmetricKey, cancellationToken).ConfigureAwait(false))
            {
                // The body is returned raw, without checking the status code.
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
    }
}
