using Garletor.LanguageCloud.Contracts.File.To;
using Garletor.LanguageCloud.Contracts.Session.To;
using Garletor.LanguageCloud.Contracts.Web.To;
using System.Collections;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File
{
	/// <summary>
	/// Remote file service
	/// </summary>
	public interface IRemoteFileService
	{
		/// <summary>
		/// Gets files matching request
		/// </summary>
		/// <param name="storedFileIds">List of stored file ids</param>
		/// <returns>Response containing list of authorized files and total number of authorized files</returns>
		StoredFilesResponse GetStoredFiles(IList storedFileIds);

        /// <summary>
        /// Updates existing file meta
        /// </summary>
        /// <param name="storedFileId">Stored file id</param>
        /// <param name="storedFileRequest">Stored file meta request</param>
        /// <returns>Response containing stored files</returns>
        StoredFileResponse UpdateStoredFile(string storedFileId, StoredFileRequest storedFileRequest);

		/// <summary>
		/// Uploads file and stores it 
		/// </summary>
		/// <param name="request">Upload file request</param>
		/// <returns>Response containing stored files</returns>
		StoredFilesResponse UploadFile(MultipartFormDataContent request);

		/// <summary>
		/// Uploads text and stores it 
		/// </summary>
		/// <param name="request">Upload text request</param>
		/// <returns>Response containing stored file</returns>
		StoredFileResponse UploadText(UploadTextRequest request);


		/// <summary>
		/// Gets existing stored file from Localization service
		/// </summary>
		/// <param name="storedFileId">Stored file id to search</param>
		/// <returns>Response containing stored files</returns>
		StoredFileResponse GetStoredFile(string storedFileId);

		/// <summary>
		/// Deletes existing stored file from Localization Service
		/// </summary>
		/// <param name="storedFileId">Stored file id to search</param>
		/// <returns>Response containing stored files</returns>
		GenericResponse DeleteStoredFile(string storedFileId);

		/// <summary>
		/// Retrieves a file token upload session
		/// </summary>
		/// <param name="uploadTokenRequest">Upload token request</param>
		/// <returns>File token upload session</returns>
		SessionTokenResponse GetUploadToken(UploadTokenRequest uploadTokenRequest);

		/// <summary>
		/// Zip stored files
		/// </summary>
		/// <param name="storedFileIds">Stored file ids</param>
		/// <returns>Stored file</returns>
		StoredFileResponse ZipStoredFiles(string storedFileIds);
	}
}
