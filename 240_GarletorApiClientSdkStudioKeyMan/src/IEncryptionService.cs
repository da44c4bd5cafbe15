/*
 * Contract for the encryption-session calls: getting a public key and session id, sending an
 * encrypted symmetric key, reading session details, and encrypting content.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioKeyManagement
{
  public interface IEncryptionService
  {
    Task<Model.AsymmetricEncryptionInformation> GeneratePublicKey(CancellationToken cancellationToken);
    Task<string> RetrieveEncryptedSessionKey(string clientEncryptedSymmetricKey, CancellationToken cancellationToken);
    Task<Model.EncryptedSessionInformationResponse> GetSessionInformation(CancellationToken cancellationToken);
    Task<string> Encrypt(CancellationToken cancellationToken, Model.EncryptedFileContentRequest dataToEncrypt);
  }
}
