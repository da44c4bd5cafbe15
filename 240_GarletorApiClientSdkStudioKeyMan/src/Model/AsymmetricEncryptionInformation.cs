/*
 * Pairs the server's public key with the session id returned by GeneratePublicKey.
 */
namespace Garletor.ApiClientSdk.StudioKeyManagement.Model
{
  public struct AsymmetricEncryptionInformation
  {
    public string SessionId { get; set; }
    public PublicKeyResponse PublicKeyResponse { get; set; }
  }
}
