/*
 * Request body wrapping text content for the public-key and encrypt POST calls.
 */
namespace Garletor.ApiClientSdk.StudioKeyManagement.Model
{
  public struct EncryptedFileContentRequest
  {
    public string Content { get; set; }
  }
}
