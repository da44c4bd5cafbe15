/*
 * Client for the file-management HTTP endpoints. Each async method builds a path under
 * "/file-management" and sends it through RestClient with an HTTP verb and an optional body. Most
 * then parse the response text into a model with JsonConvertHelper. Every token-less overload
 * shown forwards to its matching overload with CancellationToken.None. DownloadFileAsync accepts
 * only an octet-stream body, which it copies into a DownloadedFile, and throws
 * DownloadFileException otherwise; DownloadFileWithoutDeserialization returns the raw HttpContent
 * instead. The stream uploads wrap the caller's stream in multipart form data before sending.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileManagement.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;


namespace Garletor.ApiClientSdk.FileManagement
{ 
    public partial class FileManagementService : ClientBase, IFileManagementService
    {
        /// <summary>
        /// Convenience overload that passes CancellationToken.None, so the caller cannot cancel the
        /// request; the other token-less overloads below work the same way.
        /// </summary>
        public Task<Models.Response> AdminDeleteStoredFilesAsync(string storedFileIds)
        {
            return AdminDeleteStoredFilesAsync(storedFileIds, CancellationToken.None);
        }

        /// <returns>description: OK type: [Response](#definition-Response)</returns>
        public async Task<Models.Response> AdminDeleteStoredFilesAsync(string storedFileIds, CancellationToken cancellationToken)
        {
          // The ids string is appended to the path unchanged, for example "x1" gives
          // "/file-management/admin/files/x1".
          var url_ = "/file-management/admin/files/" + storedFileIds;
          // DELETE with a null body. The body is read inside the using block because the response,
          // and its Content with it, is disposed when the block ends.
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false))
          {
                // ConfigureAwait(false) resumes without the caller's synchronisation context, so a
                // caller that blocks on the task does not deadlock; the body is read as text and
                // handed to JsonConvertHelper.
                return  JsonConvertHelper.TryDeserializeObject<Models.Response>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<Models.StoredFileResponse> CreateEmptyFileAsync(CreateEmptyFileRequest body)
        {
            return CreateEmptyFileAsync(body, CancellationToken.None);
        }

        /// <summary>Create empty uploaded file</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> CreateEmptyFileAsync(CreateEmptyFileRequest body, CancellationToken cancellationToken)
        {
          // POSTs the request model as the body; how it is serialised is left to RestClient.
          var url_ = "/file-management/empty-files";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<Models.SessionTokenResponse> CreateUploadTokenAsync(UploadTokenRequest body)
        {
            return CreateUploadTokenAsync(body, CancellationToken.None);
        }

        /// <summary>Create upload token request</summary>
        /// <returns>description: OK type: [SessionTokenResponse](#definition-SessionTokenResponse)</returns>
        public async Task<Models.SessionTokenResponse> CreateUploadTokenAsync(UploadTokenRequest body, CancellationToken cancellationToken)
        {
          // POSTs the UploadTokenRequest and maps the reply to SessionTokenResponse, whose only
          // field is the token.
          var url_ = "/file-management/upload-token";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.SessionTokenResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<Models.GenericResponse> DeleteStoredFileAsync(string storedFileId)
        {
            return DeleteStoredFileAsync(storedFileId, CancellationToken.None);
        }

        /// <summary>Delete stored file</summary>
        /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
        public async Task<Models.GenericResponse> DeleteStoredFileAsync(string storedFileId, CancellationToken cancellationToken)
        {
          // DELETE on the id's path with no body; the reply maps to GenericResponse's nullable
          // success flag.
          var url_ = "/file-management/file/" + storedFileId;
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.GenericResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          } 
       }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<Models.DownloadedFile> DownloadFileAsync(string jobId, string returnAsHtml, string storedFileId)
        {
            return DownloadFileAsync(jobId, returnAsHtml, storedFileId, CancellationToken.None);
        }

        /// <summary>Download file</summary>
        /// <returns>description: OK type: file</returns>
        public async Task<Models.DownloadedFile> DownloadFileAsync(string jobId, string returnAsHtml, string storedFileId, CancellationToken cancellationToken)
        {
            // Both download methods build this same URL, e.g. storedFileId "f1" gives
            // "/file-management/files/f1/file" before the query is added.
            var url_ = "/file-management/files/" + storedFileId + "/file";
            // jobId and returnAsHtml travel as query parameters; returnAsHtml is a string, so
            // whatever text the caller gives is passed on as is.
            var queryParameters = new Dictionary<string, object>{ {"jobId", jobId}, { "returnAsHtml", returnAsHtml } };
            // UrlBuilder joins the path and the two query pairs into the final relative URL.
            string urlWithParameters = UrlBuilder.BuildWithParameters(url_, queryParameters);

            // Unlike the JSON methods, this one reads the body as bytes once the content type has
            // been checked.
            using(var response_ = await RestClient.SendRequestAsync(urlWithParameters, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
          {
         
                // MediaType holds only type/subtype, so header parameters do not affect the match;
                // string.Equals is ordinal, and any other type, e.g. application/json, takes the
                // throw branch.
                if (response_.Content.Headers.ContentType.MediaType.Equals(new MediaTypeHeaderValue("application/octet-stream").MediaType))
                {
                    DownloadedFile downloadedFile = new DownloadedFile();
                    // The file name is taken from the filename parameter of the
                    // Content-Disposition header.
                    downloadedFile.FileName = response_.Content.Headers.ContentDisposition.FileName;
                    // The whole body is buffered into one byte array, so memory use grows with the
                    // file size.
                    downloadedFile.Content = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                                        
                    return downloadedFile;
                }
                else
                {
                    // Thrown inside the using block, so the response is disposed as the exception
                    // leaves; the message records both ids, returnAsHtml and the Content-Type
                    // actually received.
                    throw new DownloadFileException($"Download file failed for file: {storedFileId}, job: {jobId}, returnAsHtml: {returnAsHtml}. Content type expected: " +
                        $"application/octet-stream, but received {response_.Content.Headers.ContentType}");
                }
          }
       }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<HttpContent> DownloadFileWithoutDeserialization(string jobId, string returnAsHtml, string storedFileId)
        {
            return DownloadFileWithoutDeserialization(jobId, returnAsHtml, storedFileId, CancellationToken.None);
        }

        /// <summary>Download file</summary>
        /// <returns>description: OK type: file</returns>
        public async Task<HttpContent> DownloadFileWithoutDeserialization(string jobId, string returnAsHtml, string storedFileId, CancellationToken cancellationToken)
        {
            // Same URL and query as DownloadFileAsync, but no content-type check is made here.
            var url_ = "/file-management/files/" + storedFileId + "/file";
            var queryParameters = new Dictionary<string, object>{ {"jobId", jobId}, { "returnAsHtml", returnAsHtml } };
            string urlWithParameters = UrlBuilder.BuildWithParameters(url_, queryParameters);

            // Not in a using block, because disposing the response would also dispose the Content
            // this method returns; the caller owns that HttpContent and should dispose it after
            // reading.
            var response = await RestClient.SendRequestAsync(urlWithParameters, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false);
                return response.Content;
        }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<Models.StoredFileResponse> GetStoredFileAsync(string storedFileId)
        {
            return GetStoredFileAsync(storedFileId, CancellationToken.None);
        }

        /// <summary>Get stored file metadata</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> GetStoredFileAsync(string storedFileId, CancellationToken cancellationToken)
        {
          // GET on the same path that UpdateStoredFileAsync uses with PUT.
          var url_ = "/file-management/files/" + storedFileId;
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<StoredFileResponse> SetStoredFileAsDoneAsync(PermanentFileRequest body, string storedFileId)
        {
            return SetStoredFileAsDoneAsync(body, storedFileId, CancellationToken.None);
        }

        /// <summary>Set stored file as done</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> SetStoredFileAsDoneAsync(PermanentFileRequest body, string storedFileId, CancellationToken cancellationToken)
        {
          // PUT to the "/permanent" sub-path; the PermanentFileRequest body carries the accountId.
          var url_ = "/file-management/files/" + storedFileId + "/permanent";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>Update empty file content</summary>
        /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
        public Task<Models.GenericResponse> UpdateEmptyFileContentAsync(UploadFileRequest body, string storedFileId)
        {
            // Forwards with CancellationToken.None.
            return UpdateEmptyFileContentAsync(body, storedFileId, CancellationToken.None);
        }

        /// <summary>Update empty file content</summary>
        /// <returns>description: OK type: [GenericResponse](#definition-GenericResponse)</returns>
        public async Task<Models.GenericResponse> UpdateEmptyFileContentAsync(UploadFileRequest body, string storedFileId, CancellationToken cancellationToken)
        {
          // Shares the "empty-files" path with CreateEmptyFileAsync, with the stored file id
          // appended, and POSTs the UploadFileRequest model.
          var url_ = "/file-management/empty-files/" + storedFileId;
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.GenericResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          } 
       }

        /// <summary>Update stored file metadata</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public Task<Models.StoredFileResponse> UpdateStoredFileAsync(StoredFileRequest body, string storedFileId)
        {
            // Forwards with CancellationToken.None.
            return UpdateStoredFileAsync(body, storedFileId, CancellationToken.None);
        }

        /// <summary>Update stored file metadata</summary>
        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> UpdateStoredFileAsync(StoredFileRequest body, string storedFileId, CancellationToken cancellationToken)
        {
          // PUT on the same path that GetStoredFileAsync reads; the reply maps to
          // StoredFileResponse.
          var url_ = "/file-management/files/" + storedFileId;
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>
        /// Model-based overload returning StoredFileResponse; the stream overloads below return
        /// StoredFilesResponse instead.
        /// </summary>
        public Task<Models.StoredFileResponse> UploadFileAsync(UploadFileRequest body)
        {
            return UploadFileAsync(body, CancellationToken.None);
        }

        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [StoredFilesResponse](#definition-StoredFilesResponse)</returns>
        public Task<Models.StoredFilesResponse> UploadFileAsync(Stream fileStream, string name)
        {
            // Forwards with CancellationToken.None.
            return UploadFileAsync(fileStream, name, CancellationToken.None);
        }
        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [StoredFilesResponse](#definition-StoredFilesResponse)</returns>
        public async Task<Models.StoredFilesResponse> UploadFileAsync(Stream fileStream, string name, CancellationToken cancellationToken)
        {
            // The trailing slash is part of the upload path.
            var url_ = "/file-management/files/";
            // A new GUID per call keeps the boundary unlikely to occur in the file bytes; the
            // default GUID text is 36 characters, so the boundary is 4 + 12 + 36 = 52, within the
            // 70 characters a multipart boundary may have.
            string boundary = "----" + "FormBoundary" + Guid.NewGuid();
            
            // Disposing the multipart content also disposes the StreamContent added to it, and
            // that disposes fileStream, so the caller's stream cannot be reused after this call.
            using (var content = new MultipartFormDataContent(boundary))
            {
               
                // StreamContent reads from the stream's current position, so a stream that has
                // already been read needs rewinding first.
                var streamContent = new StreamContent(fileStream);
                // Sets the part's own Content-Type; the envelope itself is multipart/form-data
                // with the boundary above.
                streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                // The form field is named "file", and name becomes the part's filename in its
                // Content-Disposition.
                content.Add(streamContent, "file", name);
                              
                // Passes prebuilt HttpContent as the body, where the JSON methods pass a model;
                // the response is disposed before the multipart content because its using block is
                // nested inside.
                using (var response_ = await RestClient.SendRequestAsync (url_, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
                {
                    
                        // Maps to StoredFilesResponse, unlike the model-based overload.
                        return JsonConvertHelper.TryDeserializeObject<StoredFilesResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));


                    
                }

            }

           
        }

        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
        public Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(UploadFileRequest body)
        {
            // Forwards with CancellationToken.None.
            return UploadFileInternalAsync(body, CancellationToken.None);
        }

        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
        public Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(Stream fileStream, string name)
        {
            return UploadFileInternalAsync(fileStream, name, CancellationToken.None);
        }
        /// <summary>Upload file to server</summary>
        /// <returns>description: OK type: [UploadInternalFileResponse](#definition-UploadInternalFileResponse)</returns>
        public async Task<Models.UploadInternalFileResponse> UploadFileInternalAsync(Stream fileStream, string name, CancellationToken cancellationToken)
        {
            // The same multipart upload as UploadFileAsync(Stream, string), differing only in this
            // path and the result type.
            var url_ = "/file-management/internal/upload";
            // Built the same way as the other upload boundary: 52 characters, unique per call.
            string boundary = "----" + "FormBoundary" + Guid.NewGuid();

            using (var content = new MultipartFormDataContent(boundary))
            {

                // The same stream ownership applies: disposing content afterwards also disposes
                // fileStream.
                var streamContent = new StreamContent(fileStream);
                streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                content.Add(streamContent, "file", name);

                using (var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
                {

                    // Maps the reply to UploadInternalFileResponse.
                    return JsonConvertHelper.TryDeserializeObject<UploadInternalFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));



                }

            }


        }

        /// <summary>
        /// Forwards with CancellationToken.None.
        /// </summary>
        public Task<Models.StoredFileResponse> UploadFileWithoutTokenAsync(UploadFileRequest body)
        {
            return UploadFileWithoutTokenAsync(body, CancellationToken.None);
        }


        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public Task<Models.StoredFileResponse> ZipStoredFilesAsync(string storedFileIds)
        {
            // Forwards with CancellationToken.None.
            return ZipStoredFilesAsync(storedFileIds, CancellationToken.None);
        }

        /// <returns>description: OK type: [StoredFileResponse](#definition-StoredFileResponse)</returns>
        public async Task<Models.StoredFileResponse> ZipStoredFilesAsync(string storedFileIds, CancellationToken cancellationToken)
        {
          // The ids string is appended as is and the request is a GET; the reply maps to a single
          // StoredFileResponse.
          var url_ = "/file-management/files/zip/" + storedFileIds;
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFileResponse>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }

        /// <summary>Zip stored files</summary>
        /// <returns>description: OK type: [StoredFile](#definition-StoredFile)</returns>
        public Task<Models.StoredFile> ZipWithStructureAsync(Body body)
        {
            // Forwards with CancellationToken.None.
            return ZipWithStructureAsync(body, CancellationToken.None);
        }

        /// <summary>Zip stored files</summary>
        /// <returns>description: OK type: [StoredFile](#definition-StoredFile)</returns>
        public async Task<Models.StoredFile> ZipWithStructureAsync(Body body, CancellationToken cancellationToken)
        {
          // POSTs a Body (one FileWithPaths plus zipName); the reply maps to StoredFile rather
          // than StoredFileResponse.
          var url_ = "/file-management/files/zip-with-structure";
          using(var response_ = await RestClient.SendRequestAsync(url_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
          {
                return  JsonConvertHelper.TryDeserializeObject<Models.StoredFile>(await response_.Content.ReadAsStringAsync().ConfigureAwait(false));
          }
       }
    }
}
