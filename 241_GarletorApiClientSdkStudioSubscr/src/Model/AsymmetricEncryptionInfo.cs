namespace Garletor.ApiClientSdk.StudioSubscription.Model
{
    using Garletor.Core.Cryptography;

    /// <summary>
    /// Pairs the server's public key with the session id from the handshake; both come from
    /// GeneratePublicKeyAsync.
    /// </summary>
    public struct AsymmetricEncryptionInfo
    {
        /// <summary>
        /// Gets or sets the session id
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Gets or sets the public key
        /// </summary>
        public RSAParametersJson PublicKey { get; set; }
    }
}
