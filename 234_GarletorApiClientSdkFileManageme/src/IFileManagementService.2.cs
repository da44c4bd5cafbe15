namespace Garletor.ApiClientSdk.FileManagement
{
    using Garletor.ApiClientSdk.FileManagement.Models;
    using System.Threading.Tasks;
    using System.Threading;
    using System.Net.Http;
    using System.IO;

    /// <summary>
    /// Operations against the file storage service. Each operation has two overloads, one with and
    /// one without a CancellationToken, and the two must stay in step so callers see the same
    /// behaviour either way. Several operations take ids as strings that go into the request path,
    /// so an empty or malformed id reaches the service unchanged. The bulk delete and zip calls
    /// take several ids packed into one string, so the caller builds that list. Upload has two
    /// forms: one takes an UploadFileRequest and returns a single StoredFileResponse, the other
    /// takes a raw stream and name and returns StoredFilesResponse, a list. Callers that switch
    /// between the forms must handle both reply shapes. DownloadFileAsync returns a deserialized
    /// DownloadedFile. DownloadFileWithoutDeserialization returns the raw HttpContent and leaves
    /// reading and disposing of it to the caller. The returnAsHtml flag is passed as a string, not
    /// a bool, so the caller chooses its text form.
    /// </summary>
    public interface IFileManagementService
    {
        /// <param name="storedFileIds">
        /// The storedFileIds to delete.
        /// </param>
        Task<Response> AdminDeleteStoredFilesAsync(string storedFileIds);

        /// <param name="storedFileIds">
        /// The storedFileIds to delete.
        /// </param>
        Task<Response> AdminDeleteStoredFilesAsync(string storedFileIds, CancellationToken cancellationToken);

        /// <summary>
        /// This Endpoint "Deletes" the specified file, whether its HOST or WORKING Storage.<br /><br/> There are two configuration values for this endpoint.<br /> - **Default the Files API should "Safe Delete" the files**.  This means the Filename is prefixed with "deleted-" and the storedFileMetadata.deleted is set to TRUE.  These values can be updated using the REST Endpoint **PUT /storedFiles/{storedFileId}** in the case a file should be undeleted or otherwise needs the attributes updated.<br/>- If the file attribute **nonStandardDeleted** is true then the file will actually be deleted (removed from the backend).
        /// </summary>
        /// <param name="storedFileId">
        /// The Unique identification for the file
        /// </param>
        Task<GenericResponse> DeleteStoredFileAsync(string storedFileId);

        /// <summary>
        /// This Endpoint "Deletes" the specified file, whether its HOST or WORKING Storage.<br /><br/> There are two configuration values for this endpoint.<br /> - **Default the Files API should "Safe Delete" the files**.  This means the Filename is prefixed with "deleted-" and the storedFileMetadata.deleted is set to TRUE.  These values can be updated using the REST Endpoint **PUT /storedFiles/{storedFileId}** in the case a file should be undeleted or otherwise needs the attributes updated.<br/>- If the file attribute **nonStandardDeleted** is true then the file will actually be deleted (removed from the backend).
        /// </summary>
        /// <param name="storedFileId">
        /// The Unique identification for the file
        /// </param>
        Task<GenericResponse> DeleteStoredFileAsync(string storedFileId, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint allows you update a StoredFileMetadata.
        /// </summary>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file.<br/> This is set to the name of the Object as specified from the Document Lifecycle Management service (NEW, HOST, WORKING, OUTPUT) and is used to identify the Document Object in backend Services
        /// </param>
        Task<StoredFileResponse> UpdateStoredFileAsync(StoredFileRequest body, string storedFileId);

        /// <summary>
        /// This endpoint allows you update a StoredFileMetadata.
        /// </summary>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file.<br/> This is set to the name of the Object as specified from the Document Lifecycle Management service (NEW, HOST, WORKING, OUTPUT) and is used to identify the Document Object in backend Services
        /// </param>
        Task<StoredFileResponse> UpdateStoredFileAsync(StoredFileRequest body, string storedFileId, CancellationToken cancellationToken);

        /// <summary>
        /// File Management provides several ways to validate that a file is in an expected state in backend processing.<br/> 1. If you upload and immediately download a file, the file may not be in GCS and therefore unavailable.  To set teh correct state for which to download, you can simply poll the file every 250-500ms until its status is set to &#x27;DONE&#x27;
        /// </summary>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file
        /// </param>
        /// <remarks>
        /// Only needed in cases where a file fails to upload with a 200 status.  This will be displayed as a status of &#x27;false&#x27; and an unknown filesize.
        /// </remarks>
        Task<StoredFileResponse> SetStoredFileAsDoneAsync(PermanentFileRequest body, string storedFileId);

        /// <summary>
        /// File Management provides several ways to validate that a file is in an expected state in backend processing.<br/> 1. If you upload and immediately download a file, the file may not be in GCS and therefore unavailable.  To set teh correct state for which to download, you can simply poll the file every 250-500ms until its status is set to &#x27;DONE&#x27;
        /// </summary>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file
        /// </param>
        /// <remarks>
        /// Only needed in cases where a file fails to upload with a 200 status.  This will be displayed as a status of &#x27;false&#x27; and an unknown filesize.
        /// </remarks>
        Task<StoredFileResponse> SetStoredFileAsDoneAsync(PermanentFileRequest body, string storedFileId, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint is located at the root,  which is *iapi/upload*.  This endpoint allows you to create the permanent gcs storage with no session token.  It is of utmost importance that your direct http calls be sent to the right datacenter, regardless of environment.
        /// </summary>
        /// <remarks>
        /// The apiKey field specified in multipart form:<br /> ***apiKey: {{api Key}}***    The token field is a sessionToken when in nonstandard host and explained below, with HOST and WORKING  **nonStandardStore must be set to true to use the tokens**
        /// </remarks>
        Task<StoredFileResponse> UploadFileWithoutTokenAsync(UploadFileRequest body);

        /// <summary>
        /// This endpoint is located at the root,  which is *iapi/upload*.  This endpoint allows you to create the permanent gcs storage with no session token.  It is of utmost importance that your direct http calls be sent to the right datacenter, regardless of environment.
        /// </summary>
        /// <remarks>
        /// The apiKey field specified in multipart form:<br /> ***apiKey: {{api Key}}***    The token field is a sessionToken when in nonstandard host and explained below, with HOST and WORKING  **nonStandardStore must be set to true to use the tokens**
        /// </remarks>
        Task<StoredFileResponse> UploadFileWithoutTokenAsync(UploadFileRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// Relative to the root, this endpoint is <br /><strong>/upload/internal</strong>
        /// </summary>
        /// <remarks>
        /// This endpoint allows you to upload files without authentication.
        /// </remarks>
        Task<UploadInternalFileResponse> UploadFileInternalAsync(UploadFileRequest body);

        /// <summary>
        /// Relative to the root, this endpoint is <br /><strong>/upload/internal</strong>
        /// </summary>
        /// <remarks>
        /// This endpoint allows you to upload files without authentication.
        /// </remarks>
        Task<UploadInternalFileResponse> UploadFileInternalAsync(UploadFileRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// Relative to the root, this endpoint is <br /><strong>/upload/internal</strong>
        /// </summary>
        /// <remarks>
        /// This endpoint allows you to upload files without authentication.
        /// </remarks>
        Task<UploadInternalFileResponse> UploadFileInternalAsync(Stream fileStream, string name);

        /// <summary>
        /// Relative to the root, this endpoint is <br /><strong>/upload/internal</strong>
        /// </summary>
        /// <remarks>
        /// This endpoint allows you to upload files without authentication.
        /// </remarks>
        Task<UploadInternalFileResponse> UploadFileInternalAsync(Stream fileStream, string name, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint is located at the root,  which is *iapi/upload*.  This endpoint allows you to create the permanent gcs storage.  It is of utmost importance that your direct http calls be sent to the right datacenter, regardless of environment.
        /// </summary>
        /// <remarks>
        /// The SID field specified in multipart form:<br />  ***SID: {{session token}}***
        /// </remarks>
        Task<StoredFileResponse> UploadFileAsync(UploadFileRequest body);

        /// <summary>
        /// This endpoint is located at the root,  which is *iapi/upload*.  This endpoint allows you to create the permanent gcs storage.  It is of utmost importance that your direct http calls be sent to the right datacenter, regardless of environment.
        /// </summary>
        /// <remarks>
        /// The SID field specified in multipart form:<br />  ***SID: {{session token}}***
        /// </remarks>
        Task<StoredFileResponse> UploadFileAsync(UploadFileRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint is located at the root,  which is *iapi/upload*.  This endpoint allows you to create the permanent gcs storage.  It is of utmost importance that your direct http calls be sent to the right datacenter, regardless of environment.
        /// </summary>
        Task<StoredFilesResponse> UploadFileAsync(Stream fileStream, string name);

        /// <summary>
        /// This endpoint is located at the root,  which is *iapi/upload*.  This endpoint allows you to create the permanent gcs storage.  It is of utmost importance that your direct http calls be sent to the right datacenter, regardless of environment.
        /// </summary>
        Task<StoredFilesResponse> UploadFileAsync(Stream fileStream, string name, CancellationToken cancellationToken);

        /// <param name="jobId">
        /// Used if downloading from the working folder.
        /// </param>
        /// <param name="returnAsHtml">
        /// Should the file be returned as HTML.
        /// </param>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file
        /// </param>
        Task<DownloadedFile> DownloadFileAsync(string jobId, string returnAsHtml, string storedFileId);

        /// <param name="jobId">
        /// Used if downloading from the working folder.
        /// </param>
        /// <param name="returnAsHtml">
        /// Should the file be returned as HTML.
        /// </param>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file
        /// </param>
        Task<DownloadedFile> DownloadFileAsync(string jobId, string returnAsHtml, string storedFileId, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint allows you to retrieve information about the stored file itself.  To retrieve the actual bits contained within the file, you use the endpoint <em>/downloadFile</em>.  See the Endpoint <strong>GET /downloadFile/{storedFileId}</strong> below
        /// </summary>
        /// <param name="storedFileId">
        /// Unique Identifier for the stored file.
        /// </param>
        Task<StoredFileResponse> GetStoredFileAsync(string storedFileId);

        /// <summary>
        /// This endpoint allows you to retrieve information about the stored file itself.  To retrieve the actual bits contained within the file, you use the endpoint <em>/downloadFile</em>.  See the Endpoint <strong>GET /downloadFile/{storedFileId}</strong> below
        /// </summary>
        /// <param name="storedFileId">
        /// Unique Identifier for the stored file.
        /// </param>
        Task<StoredFileResponse> GetStoredFileAsync(string storedFileId, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint allows you to create a restricted session token
        /// </summary>
        /// <remarks>
        /// Create a session token session token that gives an caller the ability to upload files.  In addition to creating the underlying session, this endpoint also returns a set of URLs that can be used for the subsequent upload.  If constraints are given, then the receiver of the token is only able to upload file of sizes and types given, subject to an expiration time.
        /// </remarks>
        Task<SessionTokenResponse> CreateUploadTokenAsync(UploadTokenRequest body);

        /// <summary>
        /// This endpoint allows you to create a restricted session token
        /// </summary>
        /// <remarks>
        /// Create a session token session token that gives an caller the ability to upload files.  In addition to creating the underlying session, this endpoint also returns a set of URLs that can be used for the subsequent upload.  If constraints are given, then the receiver of the token is only able to upload file of sizes and types given, subject to an expiration time.
        /// </remarks>
        Task<SessionTokenResponse> CreateUploadTokenAsync(UploadTokenRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint allows you to create a zip file from two or more stored files
        /// </summary>
        /// <param name="storedFileIds">
        /// String delimited list of stored file ids.
        /// </param>
        /// <remarks>
        /// Zips two or more stored files into a single zip file.
        /// </remarks>
        Task<StoredFileResponse> ZipStoredFilesAsync(string storedFileIds);

        /// <summary>
        /// This endpoint allows you to create a zip file from two or more stored files
        /// </summary>
        /// <param name="storedFileIds">
        /// String delimited list of stored file ids.
        /// </param>
        /// <remarks>
        /// Zips two or more stored files into a single zip file.
        /// </remarks>
        Task<StoredFileResponse> ZipStoredFilesAsync(string storedFileIds, CancellationToken cancellationToken);

        /// <summary>
        /// Creates metadata for a file with no content yet; fill it afterwards with
        /// UpdateEmptyFileContentAsync, using the id returned here.
        /// </summary>
        Task<StoredFileResponse> CreateEmptyFileAsync(CreateEmptyFileRequest body);

        /// <summary>
        /// Same as the overload above, but the call can be cancelled.
        /// </summary>
        Task<StoredFileResponse> CreateEmptyFileAsync(CreateEmptyFileRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// Writes content into a file made by CreateEmptyFileAsync. The reply is a GenericResponse,
        /// not the updated file, so fetch the metadata again with GetStoredFileAsync if it is
        /// needed.
        /// </summary>
        Task<GenericResponse> UpdateEmptyFileContentAsync(UploadFileRequest body, string storedFileId);

        /// <summary>
        /// Same as the overload above, but the call can be cancelled.
        /// </summary>
        Task<GenericResponse> UpdateEmptyFileContentAsync(UploadFileRequest body, string storedFileId, CancellationToken cancellationToken);

        /// <summary>
        /// The root folder and everything in it will be zipped back up together maintaining structure.
        /// </summary>
        Task<StoredFile> ZipWithStructureAsync(Body body);

        /// <summary>
        /// The root folder and everything in it will be zipped back up together maintaining structure.
        /// </summary>
        Task<StoredFile> ZipWithStructureAsync(Body body, CancellationToken cancellationToken);

        /// <param name="jobId">
        /// Used if downloading from the working folder.
        /// </param>
        /// <param name="returnAsHtml">
        /// Should the file be returned as HTML.
        /// </param>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file
        /// </param>
        Task<HttpContent> DownloadFileWithoutDeserialization(string jobId, string returnAsHtml, string storedFileId);

        /// <param name="jobId">
        /// Used if downloading from the working folder.
        /// </param>
        /// <param name="returnAsHtml">
        /// Should the file be returned as HTML.
        /// </param>
        /// <param name="storedFileId">
        /// The Unique identification for the stored file
        /// </param>
        Task<HttpContent> DownloadFileWithoutDeserialization(string jobId, string returnAsHtml, string storedFileId, CancellationToken cancellationToken);
    }
}
