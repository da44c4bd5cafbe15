namespace Garletor.ApiClientSdk.StudioSubscription
{
    using System.Threading;
    using System.Threading.Tasks;

    using Garletor.ApiClientSdk.StudioSubscription.Model;

    /// <summary>
    /// Interface definition for encryption service.
    /// </summary>
    public interface IEncryptionService
    {
        /// <summary>
        /// Generates RSA encryption Public key.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task<AsymmetricEncryptionInfo> GeneratePublicKeyAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Sends the encrypted symmetric key to the server.
        /// </summary>
        /// <param name="clientEncryptedSymmetricKey">the session key, encrypted with the public key</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task<string> RetrieveEncryptedSessionKeyAsync(string clientEncryptedSymmetricKey, CancellationToken cancellationToken);
    }
}
