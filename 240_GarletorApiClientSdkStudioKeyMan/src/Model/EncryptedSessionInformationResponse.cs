/*
 * Deserialized reply from GetSessionInformation: the session id with its creation and last-update
 * times.
 */
using System;

namespace Garletor.ApiClientSdk.StudioKeyManagement.Model
{
  public class EncryptedSessionInformationResponse
  {
    public string Id { get; set; }

    public DateTimeOffset CreationTime { get; set; }

    public DateTimeOffset LastUpdateTime { get; set; }
  }
}
