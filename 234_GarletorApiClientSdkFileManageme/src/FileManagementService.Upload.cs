using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileManagement.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.FileManagement
{
    /// <summary>
    /// The uploads that take an UploadFileRequest body; the stream uploads are beside the other
    /// calls.
    /// </summary>
    public partial class FileManagementService
    {
        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> UploadFileAsync(UploadFileRequest body, CancellationToken cancellationToken)
        {
          // The session token travels in the body (SID), to the same route as the stream upload.
          var url_ = "/file-management/files/";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
        public async Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(UploadFileRequest body, CancellationToken cancellationToken)
        {
          var url_ = "/file-management/internal/upload";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.UploadInternalFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>Upload file to server without using token</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> UploadFileWithoutTokenAsync(UploadFileRequest body, CancellationToken cancellationToken)
        {
          // Same route as UploadFileAsync; the body carries the apiKey instead of a session token.
          var url_ = "/file-management/files/";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }
    }
}
