/*
 * Client for an encryption-session endpoint. A POST returns a public key, and the session id comes
 * back in a response header. A PUT sends the client-encrypted symmetric key, a GET reads the
 * session details, and a POST to "/encrypt" sends data to encrypt. Every call goes through the
 * base SendRequestAsync, so the same _endpoint prefix applies, relative or absolute. Response
 * bodies are read as strings, and only the key and session replies are deserialized.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.XPath;

namespace Garletor.ApiClientSdk.StudioKeyManagement
{
  public class EncryptionService : BaseKeyManagementService, IEncryptionService
  {
    public EncryptionService()
    {
      // This is a relative path. Calling SetServerUrl afterwards makes it absolute and turns on
      // direct sending.
      this._endpoint = "/studio-key-management/v1/encryption";
    }

    public async Task<Model.AsymmetricEncryptionInformation> GeneratePublicKey(CancellationToken cancellationToken)
    {
      // The key is requested with a POST whose body has the fixed content "test".
      using (var response = await SendRequestAsync(this._endpoint, HttpMethod.Post,
        new Model.EncryptedFileContentRequest
        {
          Content = "test"
        }, cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        // A camel-case resolver is set, but PublicKeyResponse already names its JSON fields
        // explicitly.
        var publicKeyResponse = JsonConvert.DeserializeObject<Model.PublicKeyResponse>(responseData, new JsonSerializerSettings()
        {
          ContractResolver = new CamelCasePropertyNamesContractResolver()
        });

        // get session id
        var sessionId = response.Headers.GetValues("Encrypted-Session-Id").First();

        return new Model.AsymmetricEncryptionInformation
        {
          PublicKeyResponse = publicKeyResponse,
          SessionId = sessionId
        };
      }
    }

    public async Task<string> RetrieveEncryptedSessionKey(string clientEncryptedSymmetricKey, CancellationToken cancellationToken)
    {
      // The key string is sent as the whole PUT body, and the reply is returned as raw text.
      using (var response = await SendRequestAsync(this._endpoint, HttpMethod.Put,
        clientEncryptedSymmetricKey, cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return responseData;
      }
    }

    public async Task<Model.EncryptedSessionInformationResponse> GetSessionInformation(CancellationToken cancellationToken)
    {
      using (var response = await SendRequestAsync(this._endpoint, HttpMethod.Get,
        null, cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        // Deserialization is left to Core.JsonConvertHelper.TryDeserializeObject.
        var sessionInformation = Core.JsonConvertHelper.TryDeserializeObject<Model.EncryptedSessionInformationResponse>(responseData);
        return sessionInformation;
      }
    }

    /// <summary>
    /// The token comes before the data here, unlike the other methods.
    /// </summary>
    public async Task<string> Encrypt(CancellationToken cancellationToken, Model.EncryptedFileContentRequest dataToEncrypt)
    {
      // "/encrypt" is added to whatever _endpoint holds at call time, relative or absolute.
      var url = $"{this._endpoint}/encrypt";
      using (var response = await SendRequestAsync(url, HttpMethod.Post,
       dataToEncrypt, cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return responseData;
      }
    }
  }
}
