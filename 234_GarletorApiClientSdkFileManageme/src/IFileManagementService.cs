using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using Garletor.ApiClientSdk.FileManagement.Models;
using System.Net.Http;
using Garletor.ApiClientSdk.Core;
using System.IO;
using System.Net.Http.Headers;

namespace Garletor.ApiClientSdk.FileManagement
{
  /// <summary>
  /// The contract for the file-management endpoints. Each operation comes as a pair: one overload
  /// without a token and one that takes a CancellationToken, and the implementation forwards the
  /// first to the second with CancellationToken.None. Ids given as strings are placed in the URL
  /// path as they are, so callers must pass values that are already valid path segments. Plural
  /// parameters such as storedFileIds are a single string, not a collection. JSON replies are
  /// parsed into the named model whatever the HTTP status. DownloadFileAsync returns bytes only for
  /// application/octet-stream and otherwise throws DownloadFileException.
  /// DownloadFileWithoutDeserialization hands back HttpContent that the caller must dispose. The
  /// Stream upload overloads take over the given stream and dispose it once the request finishes.
  /// They return StoredFilesResponse or UploadInternalFileResponse, while the body-based
  /// UploadFileAsync returns a single StoredFileResponse.
  /// </summary>
  public interface IFileManagementService
  { 
          /// <returns>description: OK type: [Response](#definition-Response)</returns>
          Task<Models.Response> AdminDeleteStoredFilesAsync(string storedFileIds);
          /// <returns>description: OK type: [Response](#definition-Response)</returns>
          Task<Models.Response> AdminDeleteStoredFilesAsync(string storedFileIds, CancellationToken cancellationToken);
            /// <summary>Create empty uploaded file</summary>
            /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
            Task<Models.StoredFileResponse> CreateEmptyFileAsync(CreateEmptyFileRequest body);
          /// <summary>Create empty uploaded file</summary>
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> CreateEmptyFileAsync(CreateEmptyFileRequest body, CancellationToken cancellationToken);
            /// <summary>Create upload token request</summary>
            /// <returns>description: OK type: [SessionTokenResponse](#definition-SessionTokenResponse)</returns>
            Task<Models.SessionTokenResponse> CreateUploadTokenAsync(UploadTokenRequest body);
          /// <summary>Create upload token request</summary>
          /// <returns>description: OK type: [SessionTokenResponse](#definition-SessionTokenResponse)</returns>
          Task<Models.SessionTokenResponse> CreateUploadTokenAsync(UploadTokenRequest body, CancellationToken cancellationToken);
            /// <summary>Delete stored file</summary>
            /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
            Task<Models.GenericResponse> DeleteStoredFileAsync(string storedFileId);
          /// <summary>Delete stored file</summary>
          /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
          Task<Models.GenericResponse> DeleteStoredFileAsync(string storedFileId, CancellationToken cancellationToken);
            /// <summary>Download file</summary>
            /// <returns>description: OK type: file</returns>
            Task<Models.DownloadedFile> DownloadFileAsync(string jobId, string returnAsHtml, string storedFileId);
          /// <summary>Download file</summary>
          /// <returns>description: OK type: file</returns>
          Task<Models.DownloadedFile> DownloadFileAsync(string jobId, string returnAsHtml, string storedFileId, CancellationToken cancellationToken);
            /// <summary>Download file</summary>
            /// <returns>description: OK type: file</returns>
        Task<HttpContent> DownloadFileWithoutDeserialization(string jobId, string returnAsHtml, string storedFileId);
          /// <summary>Download file</summary>
          /// <returns>description: OK type: file</returns>
          Task<HttpContent> DownloadFileWithoutDeserialization(string jobId, string returnAsHtml, string storedFileId, CancellationToken cancellationToken);
            /// <summary>Get stored file metadata</summary>
            /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
            Task<Models.StoredFileResponse> GetStoredFileAsync(string storedFileId);
          /// <summary>Get stored file metadata</summary>
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> GetStoredFileAsync(string storedFileId, CancellationToken cancellationToken);
            /// <summary>Set stored file as done</summary>
            /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
            Task<StoredFileResponse> SetStoredFileAsDoneAsync(PermanentFileRequest body, string storedFileId);
          /// <summary>Set stored file as done</summary>
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> SetStoredFileAsDoneAsync(PermanentFileRequest body, string storedFileId, CancellationToken cancellationToken);
            /// <summary>Update empty file content</summary>
            /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
            Task<Models.GenericResponse> UpdateEmptyFileContentAsync(UploadFileRequest body, string storedFileId);
          /// <summary>Update empty file content</summary>
          /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
          Task<Models.GenericResponse> UpdateEmptyFileContentAsync(UploadFileRequest body, string storedFileId, CancellationToken cancellationToken);
            /// <summary>Update stored file metadata</summary>
            /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
            Task<Models.StoredFileResponse> UpdateStoredFileAsync(StoredFileRequest body, string storedFileId);
          /// <summary>Update stored file metadata</summary>
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> UpdateStoredFileAsync(StoredFileRequest body, string storedFileId, CancellationToken cancellationToken);
        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        Task<Models.StoredFileResponse> UploadFileAsync(UploadFileRequest body);
          /// <summary>Upload file to server</summary>
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> UploadFileAsync(UploadFileRequest body, CancellationToken cancellationToken);
            /// <summary>Upload file to server</summary>
            Task<Models.StoredFilesResponse> UploadFileAsync(Stream fileStream, string name);
        /// <summary>Upload file to server</summary>
        Task<Models.StoredFilesResponse> UploadFileAsync(Stream fileStream, string name, CancellationToken cancellationToken);

        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
        Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(UploadFileRequest body);
          /// <summary>Upload file to server</summary>
          /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
          Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(UploadFileRequest body, CancellationToken cancellationToken);
            /// <summary>Upload file to server</summary>
            /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
            Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(Stream fileStream, string name);
          /// <summary>Upload file to server</summary>
          /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
          Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(Stream fileStream, string name, CancellationToken cancellationToken);
            /// <summary>Upload file to server without using token</summary>
            /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
            Task<Models.StoredFileResponse> UploadFileWithoutTokenAsync(UploadFileRequest body);
          /// <summary>Upload file to server without using token</summary>
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> UploadFileWithoutTokenAsync(UploadFileRequest body, CancellationToken cancellationToken);
            /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
            Task<Models.StoredFileResponse> ZipStoredFilesAsync(string storedFileIds);
          /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
          Task<Models.StoredFileResponse> ZipStoredFilesAsync(string storedFileIds, CancellationToken cancellationToken);
            /// <summary>Zip stored files</summary>
            /// <returns>description: OK type: [StoredFile](#definition-StoredFile)</returns>
            Task<Models.StoredFile> ZipWithStructureAsync(Body body);
          /// <summary>Zip stored files</summary>
          /// <returns>description: OK type: [StoredFile](#definition-StoredFile)</returns>
          Task<Models.StoredFile> ZipWithStructureAsync(Body body, CancellationToken cancellationToken);
  }
}
