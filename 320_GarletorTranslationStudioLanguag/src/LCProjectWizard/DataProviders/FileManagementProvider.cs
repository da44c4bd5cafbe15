/*
 * Wraps the file management service for the project wizard. One method asks for an upload token
 * limited to a single extension and size. The other streams a local file to the service and
 * returns the first stored-file record. No state is kept between calls: each call goes straight to
 * the injected client.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.FileManagement;
using Garletor.ApiClientSdk.FileManagement.Models;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public class FileManagementProvider : IFileManagementProvider
    {
        private readonly IFileManagementService _fileManagementServiceClient;

        public FileManagementProvider(IFileManagementService fileManagementServiceClient)
        {
            _fileManagementServiceClient = fileManagementServiceClient;
        }

        /// <summary>
        /// The token request allows exactly one file type, the given extension, with the given
        /// size. The token string is returned exactly as the service sends it.
        /// </summary>
        public async Task<string> GetUploadToken(string extension, int size)
        {
            var request = new UploadTokenRequest()
            {
                FileConstraints = new FileConstraints()
                {
                    Types = new List<string> { extension },
                    Size = size
                }
            };
            var tokenResponse = await _fileManagementServiceClient.CreateUploadTokenAsync(request);
            return tokenResponse.Token;
        }        

        public async Task<StoredFile> UploadFile(string path)
        {
            // The stream is opened read-only and is disposed once the upload finishes. A missing path throws
            // FileNotFoundException before any request is made.
            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var response = await _fileManagementServiceClient.UploadFileAsync(fileStream, Path.GetFileName(path));
                // Only the first stored file is returned. When the response lists none,
                // FirstOrDefault yields null, and callers such as UploadFilesToFMSJob store that
                // null as the upload result.
                return response.StoredFiles.FirstOrDefault();
            }
        }
    }
}
