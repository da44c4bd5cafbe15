/*
 * Registers, reads and deletes studio keys through the inherited RestClient. It derives from
 * Core.ClientBase rather than BaseKeyManagementService, so it has no SetServerUrl and no
 * direct-send path. Registration posts to a "studio-key-management" path, while reading and
 * deleting use a "studio-key" path. Register and GetKey return the response body as raw text, and
 * Delete deserializes it into GenericResponse.
 */
using Garletor.ApiClientSdk.StudioKeyManagement.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Garletor.ApiClientSdk.StudioKeyManagement
{
  public class KeyManagementService : Core.ClientBase, IKeyManagementService
  {
    public async Task<string> Register(CancellationToken cancellationToken)
    {
      var url = "studio-key-management/v1/studiokeys";

      // Registration sends no body, only the POST itself.
      using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, requestContent: null, cancellationToken: cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return responseData;
      }
    }

    public async Task<string> GetKey(CancellationToken cancellationToken)
    {
      var url = "studio-key/v1/studiokeys";

      using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, requestContent: null, cancellationToken: cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        return responseData;
      }
    }
    public async Task<GenericResponse> Delete(string userId, CancellationToken cancellationToken)
    {
      // The user id is URL-encoded so that characters such as a space or "/" stay inside one path
      // segment. For example, "a b/c" becomes "a+b%2fc".
      var url = $"studio-key/v1/studiokeys/{HttpUtility.UrlEncode(userId)}";

      using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Delete, requestContent: null, cancellationToken: cancellationToken).ConfigureAwait(false))
      {
        var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        var deleteStatus = Core.JsonConvertHelper.TryDeserializeObject<GenericResponse>(responseData);

        return deleteStatus;
      }
    }
  }
}
